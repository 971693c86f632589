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

	public GameOption tempOption;

	// The volumes the window's option plays at: each kind's volume under the master audio volume.
	public float soundVolume
	{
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
		this.multithreadingComp4.onClick += this.OnMultithreadingButtonClick;
	}

	public override void _OnUnregEvent()
	{
		this.multithreadingComp4.onClick -= this.OnMultithreadingButtonClick;
	}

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
}
