using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIMainMenu : ManualBehaviour
{
	[SerializeField]
	public UIRoot root;

	[SerializeField]
	public UIMainMenuButton newGameButton;

	[SerializeField]
	public UIMainMenuButton continueButton;

	[SerializeField]
	public UIMainMenuButton demoButton;

	[SerializeField]
	public UIMainMenuButton loadGameButton;

	[SerializeField]
	public UIMainMenuButton galaxyButton;

	[SerializeField]
	public UIMainMenuButton optionsButton;

	[SerializeField]
	public UIMainMenuButton creditsButton;

	[SerializeField]
	public UIMainMenuButton exitButton;

	[SerializeField]
	public UIMainMenuButton updatelogButton;

	[SerializeField]
	public RectTransform newGameBtnRt;

	[SerializeField]
	public RectTransform continueBtnRt;

	[SerializeField]
	public RectTransform loadGameBtnRt;

	[SerializeField]
	public RectTransform optionsBtnRt;

	[SerializeField]
	public RectTransform creditsBtnRt;

	[SerializeField]
	public RectTransform exitBtnRt;

	[SerializeField]
	public Image scenesCutBlackImage;

	public float newGameRtPosY;

	public float continueRtPosY;

	public float loadGameRtPosY;

	public float optionsRtPosY;

	public float creditsRtPosY;

	public float exitRtPosY;

	public float btnRtsPosYDiff;

	public bool locked;

	public float scene_cut_alpha;

	// The menu page shown.
	public Menus menu;

	// The button that quits the game.
	public UIMainMenuButton quitButton
	{
		get
		{
			return this.exitButton;
		}
	}

	public void SwitchMenu(Menus _menu)
	{
		this.menu = _menu;
	}

	public override void _OnRegEvent()
	{
		this.continueButton.button.onClick += this.OnContinueClick;
	}

	public override void _OnUnregEvent()
	{
		this.continueButton.button.onClick -= this.OnContinueClick;
	}

	// The continue button loads the save made when the last game quit.
	public void OnContinueClick(int data)
	{
		GameSave.LoadCurrentGame(GameSave.LastExit);
	}
}
