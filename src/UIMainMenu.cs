/*
 * Drives the title screen. _OnRegEvent hooks the onClick events of seven menu buttons to handlers,
 * and _OnUnregEvent removes the same seven, so the pair must be edited together. Each handler
 * forwards to the UIRoot reference, a window it owns, or GameSave. Only new game also closes the
 * main menu itself. demoButton and galaxyButton are not hooked here. The RectTransform and
 * Y-position fields, the lock and the scene-cut alpha are not read by the methods of this class.
 */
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

	/// <summary>
	/// Only records the page; nothing in this method shows or hides anything.
	/// </summary>
	public void SwitchMenu(Menus _menu)
	{
		this.menu = _menu;
	}

	// The buttons call the root: a new game, the load, option and update-log windows, the credits and the exit.
	public override void _OnRegEvent()
	{
		// Each handler takes the int that onClick passes and ignores it.
		this.newGameButton.button.onClick += this.OnNewGameButtonClick;
		this.loadGameButton.button.onClick += this.OnLoadGameButtonClick;
		this.optionsButton.button.onClick += this.OnOptionsButtonClick;
		this.creditsButton.button.onClick += this.OnCreditsButtonClick;
		this.exitButton.button.onClick += this.OnExitButtonClick;
		this.updatelogButton.button.onClick += this.OnUpdateLogButtonClick;
		this.continueButton.button.onClick += this.OnContinueClick;
	}

	public override void _OnUnregEvent()
	{
		this.newGameButton.button.onClick -= this.OnNewGameButtonClick;
		this.loadGameButton.button.onClick -= this.OnLoadGameButtonClick;
		this.optionsButton.button.onClick -= this.OnOptionsButtonClick;
		this.creditsButton.button.onClick -= this.OnCreditsButtonClick;
		this.exitButton.button.onClick -= this.OnExitButtonClick;
		this.updatelogButton.button.onClick -= this.OnUpdateLogButtonClick;
		this.continueButton.button.onClick -= this.OnContinueClick;
	}

	// A new game: the main menu gives way to the galaxy select, opened on a new galaxy, whose start button starts it.
	public void OnNewGameButtonClick(int data)
	{
		// The main menu is closed before the galaxy select opens, so the two are not shown
		// together.
		this.root.CloseMainMenuUI();
		this.root.galaxySelect.Open();
	}

	public void OnLoadGameButtonClick(int data)
	{
		this.root.OpenLoadGameWindow();
	}

	public void OnOptionsButtonClick(int data)
	{
		this.root.OpenOptionWindow();
	}

	public void OnCreditsButtonClick(int data)
	{
		this.root.OpenCreditsScreen();
	}

	public void OnExitButtonClick(int data)
	{
		this.root.ExitProgramSplash();
	}

	public void OnUpdateLogButtonClick(int data)
	{
		this.root.updateHistoryWindow.Open();
	}

	// The continue button loads the save made when the last game quit.
	public void OnContinueClick(int data)
	{
		// The load goes straight through GameSave rather than the root, and this handler does not
		// close the menu.
		GameSave.LoadCurrentGame(GameSave.LastExit);
	}
}
