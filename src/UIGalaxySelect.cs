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
		return false;
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
		base._OnRegEvent();
	}

	public override void _OnUnregEvent()
	{
		base._OnUnregEvent();
	}

	public override void _OnOpen()
	{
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

	public void SetStarmapGalaxy()
	{
	}

	public void UpdateParametersUIDisplay()
	{
	}

	public void UpdateUIDisplay(GalaxyData galaxy)
	{
	}

	public void UpdatePropertyGroup()
	{
	}

	public void OnStarCountSliderValueChange(float val)
	{
	}

	public void OnResourceMultiplierValueChange(float val)
	{
	}

	public void OnSeedInputSubmit(string val)
	{
	}

	public void OnSeedInputValueChange(string val)
	{
	}

	public void OnSandboxToggleValueChanged(bool isOn)
	{
	}

	public void OnDarkFogToggleValueChanged(bool isOn)
	{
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
}
