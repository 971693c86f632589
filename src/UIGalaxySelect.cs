/*
 * Lets the player set up a new galaxy before starting a game. _OnOpen builds a GameDesc with a
 * clock-derived seed and the slider's star count. SetStarmapGalaxy then generates the galaxy, or
 * takes directlyGalaxyData when set, and refreshes both the parameter controls and the star-type
 * counts. The listeners added in _OnRegEvent edit gameDesc: seed and star-count changes regenerate
 * the galaxy, while the sandbox and combat toggles only refresh the parameters. The start button
 * launches a game from the same gameDesc, so whatever it holds at the click is what gets played.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGalaxySelect : ManualBehaviour
{
	[SerializeField]
	public Transform starmapGroup;

	[SerializeField]
	public GameObject starmapGrid;

	public UIVirtualStarmap starmap;

	[SerializeField]
	public Image darkBackground;

	[SerializeField]
	public InputField seedInput;

	[SerializeField]
	public Slider starCountSlider;

	[SerializeField]
	public Text starCountText;

	[SerializeField]
	public Slider resourceMultiplierSlider;

	[SerializeField]
	public Text resourceMultiplierText;

	[SerializeField]
	public Text propertyMultiplierText;

	[SerializeField]
	public UIToggle sandboxToggle;

	[SerializeField]
	public UIToggle darkFogToggle;

	[SerializeField]
	public UIButton darkFogDetailBtn;

	[SerializeField]
	public Image darkFogLogo;

	[SerializeField]
	public Text mCountText;

	[SerializeField]
	public Text kCountText;

	[SerializeField]
	public Text gCountText;

	[SerializeField]
	public Text fCountText;

	[SerializeField]
	public Text aCountText;

	[SerializeField]
	public Text bCountText;

	[SerializeField]
	public Text oCountText;

	[SerializeField]
	public Text nCountText;

	[SerializeField]
	public Text wdCountText;

	[SerializeField]
	public Text bhCountText;

	[SerializeField]
	public RectTransform startButtonRect;

	[SerializeField]
	public Text startButtonText;

	[SerializeField]
	public Text addrText;

	[SerializeField]
	public GameObject difficultTipGroup;

	[SerializeField]
	public GameObject difficultTipGroupDF;

	[SerializeField]
	public RectTransform propertyRect;

	[SerializeField]
	public RectTransform leftGroupRect;

	[SerializeField]
	public RectTransform rightGroupRect;

	[SerializeField]
	public RectTransform settingGroupRect;

	[SerializeField]
	public RectTransform randBtnRect;

	[SerializeField]
	public RectTransform backBtnRect;

	[SerializeField]
	public UIIconCount propertyItemPrefab;

	[SerializeField]
	public UIIconCount[] propertyItems;

	[SerializeField]
	public UICombatSettingsDF uiCombat;

	[SerializeField]
	public Transform dfDemoGroup;

	[SerializeField]
	public SampleAnimation dfDemo1Anim;

	[SerializeField]
	public UIGoalSetting GoalSetting;

	public GameDesc gameDesc;

	public DotNet35Random random;

	public static bool isPlayCutScene;

	[NonSerialized]
	public ThirdPersonPoser cameraPoser;

	// The galaxy to show as it is, without generating it from the settings.
	[NonSerialized]
	public GalaxyData directlyGalaxyData;

	// The ids of the planets picked in the selection.
	[NonSerialized]
	public int[] selectedPlanetIdArray = new int[0];

	public bool autoCameraYaw;

	public float lastCameraYaw;

	public float autoRotateSpeed;

	/// <summary>
	/// Ten resource-multiplier steps, rising from 0.1 to 8.
	/// </summary>
	public const float RES_MULTI_LEVEL_0 = 0.1f;

	public const float RES_MULTI_LEVEL_1 = 0.3f;

	public const float RES_MULTI_LEVEL_2 = 0.5f;

	public const float RES_MULTI_LEVEL_3 = 0.8f;

	public const float RES_MULTI_LEVEL_4 = 1f;

	public const float RES_MULTI_LEVEL_5 = 1.5f;

	public const float RES_MULTI_LEVEL_6 = 2f;

	public const float RES_MULTI_LEVEL_7 = 3f;

	public const float RES_MULTI_LEVEL_8 = 5f;

	public const float RES_MULTI_LEVEL_9 = 8f;

	public override void _OnCreate()
	{
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		return true;
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
		base._OnRegEvent();
		this.seedInput.onSubmit.AddListener(this.OnSeedInputSubmit);
		this.starCountSlider.onValueChanged.AddListener(this.OnStarCountSliderValueChange);
		this.sandboxToggle.onValueChanged += this.OnSandboxToggleValueChanged;
		this.darkFogToggle.onValueChanged += this.OnDarkFogToggleValueChanged;
		// The Button is fetched with GetComponent here and again in _OnUnregEvent. A method-group
		// delegate on the same target compares equal, so RemoveListener finds the one added here.
		this.startButtonRect.GetComponent<Button>().onClick.AddListener(this.OnStartButtonClick);
	}

	public override void _OnUnregEvent()
	{
		this.seedInput.onSubmit.RemoveListener(this.OnSeedInputSubmit);
		this.starCountSlider.onValueChanged.RemoveListener(this.OnStarCountSliderValueChange);
		this.sandboxToggle.onValueChanged -= this.OnSandboxToggleValueChanged;
		this.darkFogToggle.onValueChanged -= this.OnDarkFogToggleValueChanged;
		this.startButtonRect.GetComponent<Button>().onClick.RemoveListener(this.OnStartButtonClick);
		// Base unregistration runs last, mirroring _OnRegEvent, where the base registration runs
		// first.
		base._OnUnregEvent();
	}

	// Each opening offers a new galaxy: a seed drawn from the clock, the slider's star count, no modes on.
	public override void _OnOpen()
	{
		this.gameDesc = new GameDesc();
		// Ticks is positive, so the remainder lies between 0 and int.MaxValue - 1 and fits an int.
		// The slider value is truncated when cast, for example 64.0 becomes 64.
		this.gameDesc.SetForNewGame(0, GameDesc.GetSeedByRandomEntropy(DateTime.Now.Ticks % int.MaxValue), (int)this.starCountSlider.value, 1f);
		this.sandboxToggle.isOn = false;
		this.darkFogToggle.isOn = false;
		this.SetStarmapGalaxy();
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
	}

	public override void _OnLateUpdate()
	{
	}

	// The galaxy of the description (or the one given as it is) is made and described.
	public void SetStarmapGalaxy()
	{
		// While directlyGalaxyData is non-null, the galaxy is not generated from gameDesc. Seed
		// and star-count edits then change the texts but not the galaxy described.
		GalaxyData galaxy = this.directlyGalaxyData ?? UniverseGen.CreateGalaxy(this.gameDesc);
		this.UpdateParametersUIDisplay();
		this.UpdateUIDisplay(galaxy);
	}

	public void UpdateParametersUIDisplay()
	{
		// The WithoutNotify setters keep the refresh from firing the listeners. Without them,
		// setting the slider would call OnStarCountSliderValueChange, which calls SetStarmapGalaxy
		// and regenerates the galaxy again.
		this.seedInput.SetTextWithoutNotify(this.gameDesc.clusterSeedInput);
		this.starCountSlider.SetValueWithoutNotify(this.gameDesc.starCount);
		this.starCountText.text = this.gameDesc.starCount.ToString();
		// "0.#" drops a trailing zero: 2 shows as "2" and 0.1 as "0.1".
		this.resourceMultiplierText.text = this.gameDesc.resourceMultiplier.ToString("0.#");
		// Each warning group is visible only while its mode is on in gameDesc.
		this.difficultTipGroup.SetActive(this.gameDesc.isSandboxMode);
		this.difficultTipGroupDF.SetActive(this.gameDesc.combatSettings.enabled);
	}

	// The galaxy's stars counted by kind: neutron stars, white dwarfs and black holes.
	public void UpdateUIDisplay(GalaxyData galaxy)
	{
		// Each star's type, cast to int, is its slot in this five-slot array. For example, a
		// galaxy with two neutron stars adds 2 to that slot. A type value of 5 or more would
		// throw.
		int[] counts = new int[5];
		for (int i = 0; i < galaxy.starCount; i++)
		{
			counts[(int)galaxy.stars[i].type]++;
		}
		this.nCountText.text = counts[(int)EStarType.NeutronStar].ToString();
		this.wdCountText.text = counts[(int)EStarType.WhiteDwarf].ToString();
		this.bhCountText.text = counts[(int)EStarType.BlackHole].ToString();
		// The address text is the first star's name. If galaxy.stars is empty, this index throws.
		this.addrText.text = galaxy.stars[0].name;
	}

	public void UpdatePropertyGroup()
	{
	}

	public void OnStarCountSliderValueChange(float val)
	{
		// The float is truncated, so 64.7 would give 64. Each change regenerates the whole galaxy.
		this.gameDesc.starCount = (int)val;
		this.SetStarmapGalaxy();
	}

	public void OnResourceMultiplierValueChange(float val)
	{
	}

	// A seed is a number of eight digits at most; anything else is refused and the field shows the seed held.
	public void OnSeedInputSubmit(string val)
	{
		int seed;
		// TryParse rejects non-numeric text and anything outside the int range. "123456789" parses
		// but is refused by the upper bound, and "-5" is refused by the lower one. "00001234" is
		// accepted as 1234.
		if (!int.TryParse(val, out seed) || seed < 0 || seed >= 100000000)
		{
			this.seedInput.SetTextWithoutNotify(this.gameDesc.clusterSeedInput);
			return;
		}
		this.gameDesc.galaxySeed = seed;
		this.SetStarmapGalaxy();
	}

	public void OnSeedInputValueChange(string val)
	{
	}

	public void OnSandboxToggleValueChanged(bool isOn)
	{
		// Toggling a mode does not regenerate the galaxy. It only updates gameDesc and refreshes
		// the parameter display, including the warning group.
		this.gameDesc.isSandboxMode = isOn;
		this.UpdateParametersUIDisplay();
	}

	public void OnDarkFogToggleValueChanged(bool isOn)
	{
		this.gameDesc.combatSettings.enabled = isOn;
		this.UpdateParametersUIDisplay();
	}

	public void OnDarkFogDetailClicked(int obj)
	{
	}

	public void OnSeedInputSelect()
	{
	}

	public void Rerand()
	{
	}

	public void CancelSelect()
	{
	}

	public void ApplySetting()
	{
	}

	// The start button starts a game of the galaxy described; a combat game opens with the combat cutscene,
	// played over it before the player takes over.
	public void OnStartButtonClick()
	{
		// The game is started first; the combat cutscene is started after it, with the same
		// description, only when combat is enabled.
		DSPGame.StartGame(this.gameDesc);
		if (this.gameDesc.combatSettings.enabled)
		{
			UIRoot.instance.StartCombatCutscene(this.gameDesc);
		}
	}
}
