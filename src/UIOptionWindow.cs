/*
 * Drives the options window. On open it takes DSPGame.globalOption as tempOption, gives its
 * override key arrays their own clones, pushes the option's toggles and slider values into the
 * page widgets, and builds one key entry per overridable binding. While the window is open, each
 * update rewrites every slider's percentage text. Apply reads the widgets back into tempOption,
 * makes it the global option, saves it and flags the key bindings as overridden before closing;
 * cancel only closes. Widgets are tied to option fields by position in three parallel lists
 * (OptionToggles, OptionSliders and the text list in SliderText), and SetOptionUIs and
 * CollectOptionUIs mirror that order.
 */
using System;
using System.Collections.Generic;
using GALRIDOR;
using UnityEngine;
using UnityEngine.UI;

public class UIOptionWindow : ManualBehaviour
{
	[SerializeField]
	public UIButton[] tabButtons;

	[SerializeField]
	public Text[] tabTexts;

	[SerializeField]
	public Tweener[] tabTweeners;

	[SerializeField]
	public Image tabSlider;

	[SerializeField]
	public UIButton[] revertButtons;

	[SerializeField]
	public UIButton cancelButton;

	[SerializeField]
	public UIButton applyButton;

	public int tabIndex;

	/// <summary>
	/// The option the pages edit: it is set from DSPGame.globalOption on each open and handed back
	/// to it only by apply.
	/// </summary>
	public GameOption tempOption;

	// The volumes the window's option plays at: each kind's volume under the master audio volume.
	public float soundVolume
	{
		// Example: an audioVolume of 0.5 and a soundVolume of 0.8 give 0.4. A master of 0 silences
		// every kind, whatever its own value.
		get { return this.tempOption.audioVolume * this.tempOption.soundVolume; }
	}

	public float combatVolume
	{
		get { return this.tempOption.audioVolume * this.tempOption.combatVolume; }
	}

	public float ambientVolume
	{
		get { return this.tempOption.audioVolume * this.tempOption.ambientVolume; }
	}

	public float musicVolume
	{
		get { return this.tempOption.audioVolume * this.tempOption.musicVolume; }
	}

	public List<int> uiLayoutHeights;

	public int[] multithreadingCnts;

	public int[] wreckageLimits;

	public bool isStandalone;

	public float clickClearDataBtnTime;

	public bool clickClearDataBtnCoolDown;

	public int busyWaitRiskLevel;

	[Header("画面")]
	[SerializeField]
	public UIComboBox resolutionComp;

	[SerializeField]
	public UIComboBox displayModeComp;

	[SerializeField]
	public Text displayModeComp1;

	[SerializeField]
	public UIToggle vsyncComp;

	[SerializeField]
	public UIComboBox maxFpsComp;

	[SerializeField]
	public UIToggle imfxMasterComp;

	[SerializeField]
	public UIComboBox bloomLevelComp;

	[SerializeField]
	public UIToggle ssaoComp;

	[SerializeField]
	public UIComboBox msaaComp;

	[SerializeField]
	public UIToggle fxaaComp;

	[SerializeField]
	public UIComboBox shadowComp;

	[SerializeField]
	public UIToggle terrShadowComp;

	[SerializeField]
	public Slider dofComp;

	[SerializeField]
	public Text dofComp1;

	[SerializeField]
	public UIToggle nephoComp;

	[SerializeField]
	public UIToggle cloudComp;

	[SerializeField]
	public Slider wreckageLimitComp;

	[SerializeField]
	public Text wreckageLimitComp1;

	[SerializeField]
	public Slider wreckageNLifeTimeComp;

	[SerializeField]
	public Text wreckageNLifeTimeComp1;

	[SerializeField]
	public UIToggle ditheringComp;

	[Header("声音")]
	[SerializeField]
	public Slider audioVolumeComp;

	[SerializeField]
	public Text audioVolumeComp1;

	[SerializeField]
	public Slider soundVolumeComp;

	[SerializeField]
	public Text soundVolumeComp1;

	[SerializeField]
	public Slider combatVolumeComp;

	[SerializeField]
	public Text combatVolumeComp1;

	[SerializeField]
	public Slider ambientVolumeComp;

	[SerializeField]
	public Text ambientVolumeComp1;

	[SerializeField]
	public Slider musicVolumeComp;

	[SerializeField]
	public Text musicVolumeComp1;

	[SerializeField]
	public UIToggle backgroundMute;

	[SerializeField]
	public RectTransform backgroundMuteLabel;

	[SerializeField]
	public Slider dfAttackAlertvolumeComp;

	[SerializeField]
	public Text dfAttackAlertvolumeComp1;

	[SerializeField]
	public RectTransform dfAttackAlertVolumeLabel;

	[SerializeField]
	public Slider mechaAlertVolumeComp;

	[SerializeField]
	public Text mechaAlertVolumeComp1;

	[SerializeField]
	public Slider broadcastWarningComp;

	[SerializeField]
	public Text broadcastWarningComp1;

	[SerializeField]
	public UIComboBox broadcastIdComp;

	[SerializeField]
	public AudioSource broadcastAudioTest;

	[SerializeField]
	public Transform broadcastStyleButtonGroup;

	[SerializeField]
	public UIButton broadcastStyle0Button;

	[SerializeField]
	public UIButton broadcastStyle1Button;

	[SerializeField]
	public UIButton broadcastOffButton;

	[Header("游戏")]
	[SerializeField]
	public RectTransform gameScrollContentRect;

	[SerializeField]
	public RectTransform gameScrollVbarRect;

	[SerializeField]
	public RectTransform gameScrollViewportRect;

	[SerializeField]
	public Slider autoSaveComp;

	[SerializeField]
	public Text autoSaveComp1;

	[SerializeField]
	public Slider cameraRotateXComp;

	[SerializeField]
	public Text cameraRotateXComp1;

	[SerializeField]
	public UIToggle cameraRotateXToggle;

	[SerializeField]
	public Slider cameraRotateYComp;

	[SerializeField]
	public Text cameraRotateYComp1;

	[SerializeField]
	public UIToggle cameraRotateYToggle;

	[SerializeField]
	public Slider cameraScaleComp;

	[SerializeField]
	public Text cameraScaleComp1;

	[SerializeField]
	public UIToggle cameraScaleToggle;

	[SerializeField]
	public UIButton[] buildingWarnButtons;

	[SerializeField]
	public UIToggle techQueueComp;

	[SerializeField]
	public UIToggle intelligentMoveComp;

	[SerializeField]
	public GameObject intelligentMoveText;

	[SerializeField]
	public UIComboBox buildingViewComp;

	[SerializeField]
	public Slider uiLayoutHeightComp;

	[SerializeField]
	public Text uiLayoutHeightComp1;

	[SerializeField]
	public Text uiHeightText;

	[SerializeField]
	public UIToggle demolishContainerQueryToggle;

	[SerializeField]
	public RectTransform demolishContainerQueryLabel;

	[SerializeField]
	public Slider newMultithreadingSlider;

	[SerializeField]
	public Text newMultithreadingSliderText;

	[SerializeField]
	public Text multithreadingComp2;

	[SerializeField]
	public UIButton multithreadingComp4;

	[SerializeField]
	public Text multithreadingComp5;

	[SerializeField]
	public UIMultithreadingAdvancedSettingWindow multithreadingAdvancedSettingWindow;

	// The multithreading button opens the advanced multithreading settings.
	public override void _OnRegEvent()
	{
		// Subscribed here and removed in _OnUnregEvent with the same method, so the two must stay
		// paired.
		this.multithreadingComp4.onClick += this.OnMultithreadingButtonClick;
	}

	public override void _OnUnregEvent()
	{
		this.multithreadingComp4.onClick -= this.OnMultithreadingButtonClick;
	}

	/// <summary>
	/// The int the button passes is not used; every click opens the same window.
	/// </summary>
	public void OnMultithreadingButtonClick(int obj)
	{
		this.multithreadingAdvancedSettingWindow._Open();
	}

	[SerializeField]
	public UIToggle milkyWayActivationComp;

	[SerializeField]
	public UIComboBox dataUploadToMilkyWayComp;

	[SerializeField]
	public UIButton clearOwnDataFormMilkyWayComp;

	[SerializeField]
	public Text clearOwnDataFormMilkyWayComp1;

	[SerializeField]
	public GameObject clearOwnDataFormMilkyWayLoading;

	[SerializeField]
	public GameObject dataUploadToMilkyWayTextGo;

	[SerializeField]
	public GameObject clearAllAchievementDataGo;

	[SerializeField]
	public UIButton clearAllAchievementDataComp;

	[SerializeField]
	public UIToggle backgroundPause;

	[SerializeField]
	public RectTransform backgroundPauseLabel;

	[Header("按键")]
	[SerializeField]
	public UIKeyEntry entryPrefab;

	[SerializeField]
	public RectTransform keyScrollContentRect;

	[SerializeField]
	public RectTransform keyScrollVbarRect;

	[SerializeField]
	public RectTransform keyScrollViewportRect;

	[Header("杂项")]
	[SerializeField]
	public UIComboBox languageComp;

	[SerializeField]
	public UIComboBox tipLevelComp;

	[SerializeField]
	public Text languageTip;

	[SerializeField]
	public UIToggle advisorTipsComp;

	[SerializeField]
	public UIToggle openCgComp;

	[NonSerialized]
	public UIKeyEntry[] keyEntries;

	[NonSerialized]
	public CpuTopology cpuTopology;

	[NonSerialized]
	public int suggestedWorkerThreadCount;

	public const int kCurrentBroadcastVoiceMaxId = 25;

	public bool dataClearing;

	public const float CAMERA_MAX_SENSITIVE = 2.7f;

	public override void _OnCreate()
	{
		// Cancel and apply are hooked once at creation rather than on each open, and are unhooked
		// in _OnDestroy.
		this.cancelButton.onClick += this.OnCancelClick;
		this.applyButton.onClick += this.OnApplyClick;
	}

	public override void _OnDestroy()
	{
		this.cancelButton.onClick -= this.OnCancelClick;
		this.applyButton.onClick -= this.OnApplyClick;
	}

	// The window edits a copy of the game's options (with the key bindings), shown on its pages.
	public override void _OnOpen()
	{
		this.tempOption = DSPGame.globalOption;
		// Without override keys the option gets InitKeys. Otherwise both key arrays are replaced
		// by clones, so key edits made through the window go into new arrays rather than the ones
		// the option held before opening.
		if (this.tempOption.overrideKeys == null)
		{
			this.tempOption.InitKeys();
		}
		else
		{
			this.tempOption.overrideKeys = (CombineKey[])this.tempOption.overrideKeys.Clone();
			this.tempOption.overrideKeysChanged = (bool[])this.tempOption.overrideKeysChanged.Clone();
		}
		this.SetOptionUIs();
		this.CreateKeyEntries();
	}

	public override void _OnClose()
	{
		// keyEntries is null if close runs without CreateKeyEntries having built entries; setting
		// it to null afterwards makes a second close do nothing.
		if (this.keyEntries != null)
		{
			foreach (UIKeyEntry entry in this.keyEntries)
			{
				UnityEngine.Object.Destroy(entry.gameObject);
			}
		}
		this.keyEntries = null;
	}

	// The sliders' texts follow their values.
	public override void _OnUpdate()
	{
		foreach (Slider slider in this.OptionSliders())
		{
			// The value is multiplied by 100 and rounded with Mathf.RoundToInt, so 0.756 shows 76.
			// An exact half such as 0.125 (12.5) rounds to the even 12.
			this.SliderText(slider).text = Mathf.RoundToInt(slider.value * 100f).ToString();
		}
	}

	// The graphics, audio, game and misc pages show the options.
	public void SetOptionUIs()
	{
		// This order must match OptionToggles position by position, because value i goes to toggle
		// i (13 values for 13 toggles). Reordering one list without the other sets the wrong
		// toggles.
		bool[] toggles = new bool[]
		{
			this.tempOption.vSync, this.tempOption.imfxMasterToggle, this.tempOption.ssao, this.tempOption.fxaa, this.tempOption.terrainShadow,
			this.tempOption.dithering, this.tempOption.backgroundMute, this.tempOption.showTechQueue, this.tempOption.buildTargetAutoMove,
			this.tempOption.showDemolishContainerQuery, this.tempOption.backgroundPause, this.tempOption.advisorTips, this.tempOption.openCg
		};
		UIToggle[] toggleComps = this.OptionToggles();
		for (int i = 0; i < toggleComps.Length; i++)
		{
			toggleComps[i].isOn = toggles[i];
		}
		// The same rule holds for these 10 values, which must follow the OptionSliders order.
		float[] values = new float[]
		{
			this.tempOption.dof, this.tempOption.wreckageNormalizedLifeTime, this.tempOption.audioVolume, this.tempOption.soundVolume,
			this.tempOption.combatVolume, this.tempOption.ambientVolume, this.tempOption.musicVolume, this.tempOption.dfAssaultAlertVolume,
			this.tempOption.mechaAlertVolume, this.tempOption.broadcastWarningVolume
		};
		Slider[] sliders = this.OptionSliders();
		for (int i = 0; i < sliders.Length; i++)
		{
			// SetValueWithoutNotify sets the value without raising the slider's onValueChanged
			// event.
			sliders[i].SetValueWithoutNotify(values[i]);
		}
		// Refreshes the percentage texts at once instead of waiting for the next update.
		this._OnUpdate();
	}

	// The pages' settings into the window's option.
	public void CollectOptionUIs()
	{
		// The indices follow OptionToggles: t[0] is vsyncComp and t[12] is openCgComp. Changing
		// the order of that list means changing these assignments too.
		UIToggle[] t = this.OptionToggles();
		this.tempOption.vSync = t[0].isOn;
		this.tempOption.imfxMasterToggle = t[1].isOn;
		this.tempOption.ssao = t[2].isOn;
		this.tempOption.fxaa = t[3].isOn;
		this.tempOption.terrainShadow = t[4].isOn;
		this.tempOption.dithering = t[5].isOn;
		this.tempOption.backgroundMute = t[6].isOn;
		this.tempOption.showTechQueue = t[7].isOn;
		this.tempOption.buildTargetAutoMove = t[8].isOn;
		this.tempOption.showDemolishContainerQuery = t[9].isOn;
		this.tempOption.backgroundPause = t[10].isOn;
		this.tempOption.advisorTips = t[11].isOn;
		this.tempOption.openCg = t[12].isOn;
		Slider[] s = this.OptionSliders();
		// s[0] to s[9] follow OptionSliders in the same way, and each value is read back exactly
		// as the slider holds it, with no scaling.
		this.tempOption.dof = s[0].value;
		this.tempOption.wreckageNormalizedLifeTime = s[1].value;
		this.tempOption.audioVolume = s[2].value;
		this.tempOption.soundVolume = s[3].value;
		this.tempOption.combatVolume = s[4].value;
		this.tempOption.ambientVolume = s[5].value;
		this.tempOption.musicVolume = s[6].value;
		this.tempOption.dfAssaultAlertVolume = s[7].value;
		this.tempOption.mechaAlertVolume = s[8].value;
		this.tempOption.broadcastWarningVolume = s[9].value;
	}

	public UIToggle[] OptionToggles()
	{
		// A new array is built on every call. Its order is the contract that SetOptionUIs and
		// CollectOptionUIs index by.
		return new UIToggle[]
		{
			this.vsyncComp, this.imfxMasterComp, this.ssaoComp, this.fxaaComp, this.terrShadowComp, this.ditheringComp, this.backgroundMute,
			this.techQueueComp, this.intelligentMoveComp, this.demolishContainerQueryToggle, this.backgroundPause, this.advisorTipsComp, this.openCgComp
		};
	}

	public Slider[] OptionSliders()
	{
		return new Slider[]
		{
			this.dofComp, this.wreckageNLifeTimeComp, this.audioVolumeComp, this.soundVolumeComp, this.combatVolumeComp, this.ambientVolumeComp,
			this.musicVolumeComp, this.dfAttackAlertvolumeComp, this.mechaAlertVolumeComp, this.broadcastWarningComp
		};
	}

	// Each slider's text is the field named after it with a 1.
	public Text SliderText(Slider slider)
	{
		Text[] texts = new Text[]
		{
			this.dofComp1, this.wreckageNLifeTimeComp1, this.audioVolumeComp1, this.soundVolumeComp1, this.combatVolumeComp1, this.ambientVolumeComp1,
			this.musicVolumeComp1, this.dfAttackAlertvolumeComp1, this.mechaAlertVolumeComp1, this.broadcastWarningComp1
		};
		// Finds the slider's position in OptionSliders and returns the text at the same position;
		// for example, audioVolumeComp at index 2 gives audioVolumeComp1. A slider outside that
		// list makes Array.IndexOf return -1, and the indexing throws.
		return texts[Array.IndexOf(this.OptionSliders(), slider)];
	}

	// The key page: an entry for each binding that has a key and may be overridden, named after the binding.
	public void CreateKeyEntries()
	{
		List<UIKeyEntry> entries = new List<UIKeyEntry>();
		foreach (BuiltinKey builtinKey in CombineKeyTable.Table)
		{
			// Skips bindings that cannot be overridden or have no key, so the entry list is
			// shorter than CombineKeyTable.Table whenever any binding is skipped.
			if (!builtinKey.canOverride || builtinKey.key.IsNull())
			{
				continue;
			}
			// Each entry is parented under keyScrollContentRect and receives its window and
			// binding before it is activated and SetEntry runs.
			UIKeyEntry entry = UnityEngine.Object.Instantiate<UIKeyEntry>(this.entryPrefab, this.keyScrollContentRect);
			entry.name = builtinKey.name;
			entry.optionWin = this;
			entry.builtinKey = builtinKey;
			entry.gameObject.SetActive(true);
			entry.SetEntry();
			entries.Add(entry);
		}
		// Kept so _OnClose can destroy the entries; each open builds a fresh set.
		this.keyEntries = entries.ToArray();
	}

	// Apply makes the window's option the game's and keeps it (Config/options.xml); the keys answer as bound.
	public void OnApplyClick(int data)
	{
		// Collects first, so the widgets' latest values are in tempOption before it becomes the
		// global option and is saved.
		this.CollectOptionUIs();
		DSPGame.globalOption = this.tempOption;
		DSPGame.globalOption.SaveGlobal();
		// Set only on apply, never on cancel, and only after the option has been saved.
		BuiltInKeys.overrided = true;
		base._Close();
	}

	// Cancel leaves the game's option as it was.
	public void OnCancelClick(int data)
	{
		// Nothing is collected here, so changes on the pages are never written into tempOption.
		base._Close();
	}
}
