/*
 * Drives the in-game pause menu. _OnCreate wires six buttons to handlers and _OnDestroy removes
 * the same six, so the two lists must change together. Opening is refused when no game runs.
 * Otherwise it shows or hides the combat group, writes the maximum difficulty and fills the clock
 * text once. Each update then rewrites the state text with the elapsed duration of the current
 * game tick. Every button handler closes the menu first and then hands off to UIRoot to open
 * another window, end the game or exit.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIEscMenu : ManualBehaviour
{
	/// <summary>
	/// Derived from the base active flag: Opened while the menu is shown and Closed otherwise.
	/// </summary>
	public GALRIDOR.EscMenuState state
	{
		get
		{
			return this.active ? GALRIDOR.EscMenuState.Opened : GALRIDOR.EscMenuState.Closed;
		}
	}

	[SerializeField]
	public Text stateText;

	[SerializeField]
	public Button button1;

	[SerializeField]
	public Button button2;

	[SerializeField]
	public Button button3;

	[SerializeField]
	public Button button4;

	[SerializeField]
	public Button button5;

	[SerializeField]
	public Button button6;

	[SerializeField]
	public UIButton combatDetailBtn;

	[SerializeField]
	public RectTransform stateGroupRect;

	[SerializeField]
	public Text button2Text;

	[SerializeField]
	public Text difficultyText;

	[SerializeField]
	public Text validDifficultyText;

	[SerializeField]
	public Text validDifficultyTitle;

	[SerializeField]
	public Text aggresiveText;

	[SerializeField]
	public Text initLevelText;

	[SerializeField]
	public Text initGrowthText;

	[SerializeField]
	public Text initExpandText;

	[SerializeField]
	public Text maxDensityText;

	[SerializeField]
	public Text growthSpeedText;

	[SerializeField]
	public Text powerThreatText;

	[SerializeField]
	public Text combatThreatText;

	[SerializeField]
	public Text expText;

	[SerializeField]
	public GameObject combatDescGroup;

	[SerializeField]
	public GameObject buttonGroup;

	/// <summary>
	/// Capacity and maximum capacity are both 32, so an appended duration string longer than 32
	/// characters makes Append throw. The builder is cleared and reused on every update rather than
	/// reallocated.
	/// </summary>
	public StringBuilder timeText = new StringBuilder(32, 32);

	public float stateTextWidthLimit;

	public float timestrWidth;

	public TextGenerationSettings stateTextGenerationSettings;

	public bool locked;

    /// <summary>
    /// The same test as state, given as a bool.
    /// </summary>
    public bool isOpened => this.active;

	// The buttons in their order: resume, save (the save window), load (the load window), the options, the main menu
	// and quit.
	public override void _OnCreate()
	{
		this.button1.onClick.AddListener(this.OnButton1Click);
		this.button2.onClick.AddListener(this.OnButton2Click);
		this.button3.onClick.AddListener(this.OnButton3Click);
		this.button4.onClick.AddListener(this.OnButton4Click);
		this.button5.onClick.AddListener(this.OnButton5Click);
		this.button6.onClick.AddListener(this.OnButton6Click);
	}

	/// <summary>
	/// Method-group delegates for the same instance method compare equal, so RemoveListener matches
	/// the listeners that _OnCreate added.
	/// </summary>
	public override void _OnDestroy()
	{
		this.button1.onClick.RemoveListener(this.OnButton1Click);
		this.button2.onClick.RemoveListener(this.OnButton2Click);
		this.button3.onClick.RemoveListener(this.OnButton3Click);
		this.button4.onClick.RemoveListener(this.OnButton4Click);
		this.button5.onClick.RemoveListener(this.OnButton5Click);
		this.button6.onClick.RemoveListener(this.OnButton6Click);
	}

	// The menu is the running game's: with no game it closes at once. It shows the game's combat settings.
	public override void _OnOpen()
	{
		if (!GameMain.isRunning)
		{
			base._Close();
			return;
		}
		CombatSettings combatSettings = GameMain.data.gameDesc.combatSettings;
		this.combatDescGroup.SetActive(combatSettings.enabled);
		// With combat off the text is blanked as well as hidden, so no value from an earlier game
		// stays in it.
		this.difficultyText.text = combatSettings.enabled ? combatSettings.maxDifficulty.ToString() : "";
		// Called directly so the time is correct as soon as the menu opens, without waiting for
		// the next update.
		this._OnUpdate();
	}

	// The state text is the game's time.
	public override void _OnUpdate()
	{
		this.timeText.Clear();
		this.timeText.Append(UIRoot.TicksToDurationString(GameMain.gameTick));
		this.stateText.text = this.timeText.ToString();
	}

	public void OnButton1Click()
	{
		// Resume only closes the menu; the game goes on underneath.
		base._Close();
	}

	public void OnButton2Click()
	{
		base._Close();
		UIRoot.instance.OpenSaveGameWindow();
	}

	public void OnButton3Click()
	{
		base._Close();
		UIRoot.instance.OpenLoadGameWindow();
	}

	public void OnButton4Click()
	{
		base._Close();
		UIRoot.instance.OpenOptionWindow();
	}

	// The game ends and the UI goes back to the main menu.
	public void OnButton5Click()
	{
		base._Close();
		// The flag is set before GameMain.End, so it is already true while End runs.
		UIRoot.instance.backToMainMenu = true;
		GameMain.End();
	}

	public void OnButton6Click()
	{
		base._Close();
		UIRoot.instance.ExitProgramSplash();
	}
}
