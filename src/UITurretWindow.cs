/*
 * Window that shows and edits one turret of the local planet factory's defense system, picked by
 * _turretId. _OnOpen caches the factory, its systems, the player and the history from GameMain,
 * sets the phase slider's range and value from the turret, then runs one refresh. Each _OnUpdate
 * reads the turret entry from defenseSystem.turrets.buffer and writes its name, ammunition, kills,
 * damage, phase and active-search flag into the UI. The buttons and slider registered in
 * _OnRegEvent write back into the same pool entries. _turretId has to hold a turret index before
 * the window opens; closing resets it to 0, and _OnUpdate then does nothing.
 */
using GALRIDOR;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UITurretWindow : ManualBehaviour
{
	[SerializeField]
	public RectTransform windowTrans;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public Image powerIcon;

	[SerializeField]
	public Text powerText;

	[SerializeField]
	public Text stateText;

	[SerializeField]
	public UIButton alarmSwitchButton;

	[SerializeField]
	public Text alarmSwitchText;

	[SerializeField]
	public Tweener[] tweeners;

	[SerializeField]
	public UIButton activeSingleBtn;

	[SerializeField]
	public UIButton activeGroupBtn;

	[SerializeField]
	public UIButton activeGlobalBtn;

	[SerializeField]
	public UIButton superNovaBtn;

	[SerializeField]
	public UIButton clearMagBtn;

	[SerializeField]
	public UIButton[] groupSelectionBtns;

	[SerializeField]
	public Text supernovaBtnText;

	[SerializeField]
	public Text bpmTitle;

	[SerializeField]
	public Text bpmText;

	[SerializeField]
	public Text supernovaMultiText;

	[SerializeField]
	public Text currentPowerText;

	[SerializeField]
	public Text burstPowerText;

	[SerializeField]
	public Text canStartSupernovaCntText0;

	[SerializeField]
	public Text canStartSupernovaCntText1;

	[SerializeField]
	public RectTransform bpmRect;

	[SerializeField]
	public RectTransform supernovaTextRect;

	[SerializeField]
	public Image supernovaChargeBg;

	[SerializeField]
	public Image supernovaGlow;

	[SerializeField]
	public GameObject fireGo;

	[SerializeField]
	public Image fireImage0;

	[Header("Fire Dot")]
	public UITurretFireSpot fireSpotPrefab;

	public List<UITurretFireSpot> fireSpotList;

	[Header("Ammo Group")]
	[SerializeField]
	public Image magazineFillAmount;

	[SerializeField]
	public Text ammoCntText;

	[SerializeField]
	public Text ammoCntEmptyText;

	[SerializeField]
	public GameObject ammoCntPanel;

	[SerializeField]
	public Image ammoCntPanelBg;

	[SerializeField]
	public Image ammoCntMagIcon;

	[SerializeField]
	public Button ammoBtn;

	[SerializeField]
	public UIButton ammoUIBtn;

	[SerializeField]
	public Image ammoIcon;

	[SerializeField]
	public RectTransform ammoIconRect;

	[SerializeField]
	public Image[] ammoIncImages;

	[SerializeField]
	public Image handFillAmmoIcon0;

	[SerializeField]
	public Image handFillAmmoIcon1;

	[SerializeField]
	public Image handFillAmmoIcon2;

	[SerializeField]
	public Image ammoIndicatorBg;

	[SerializeField]
	public Image ammoIndicatorFront;

	[SerializeField]
	public Image ammoIndicatorExtra;

	[SerializeField]
	public Sprite ammoIndicator_Disturb;

	[SerializeField]
	public Sprite ammoIndicator_24;

	[SerializeField]
	public Sprite ammoIndicator_20;

	[SerializeField]
	public Sprite ammoIndicator_12;

	[SerializeField]
	public Sprite ammoIndicator_10;

	[SerializeField]
	public GameObject ammoDec;

	[SerializeField]
	public GameObject ammoIndicatorGroup;

	[SerializeField]
	public GameObject laserGroup;

	[SerializeField]
	public Image innerLaserCircle;

	[SerializeField]
	public Image laserFireDot;

	[SerializeField]
	public RectTransform ammoSlotBg;

	[SerializeField]
	public UIButton handFillAmmoBtn0;

	[SerializeField]
	public UIButton handFillAmmoBtn1;

	[SerializeField]
	public UIButton handFillAmmoBtn2;

	[SerializeField]
	public Sprite laserIcon;

	[SerializeField]
	public GameObject ammoEmpty;

	[SerializeField]
	public GameObject ammoPicker;

	[SerializeField]
	public RectTransform pickerPivotCenter;

	[SerializeField]
	public RectTransform[] pickersRect;

	[SerializeField]
	public GameObject supernovaGroup;

	[Header("Phase shift group")]
	[SerializeField]
	public GameObject phaseShiftGroup;

	[SerializeField]
	public Slider phaseShiftSlider;

	[SerializeField]
	public Text phaseText;

	[SerializeField]
	public Text startPhaseText;

	[SerializeField]
	public Text endPhaseText;

	[SerializeField]
	public RectTransform mode0Rt;

	[SerializeField]
	public RectTransform mode1Rt;

	[SerializeField]
	public RectTransform mode2Rt;

	[SerializeField]
	public RectTransform mode3Rt;

	[SerializeField]
	public Image mode0Icon;

	[SerializeField]
	public Image mode1Icon;

	[SerializeField]
	public Image mode2Icon;

	[SerializeField]
	public Image mode3Icon;

	[SerializeField]
	public Image mode0Floor;

	[SerializeField]
	public Image mode1Floor;

	[SerializeField]
	public Image mode2Floor;

	[SerializeField]
	public Image mode3Floor;

	[SerializeField]
	public UIButton mode0Btn;

	[SerializeField]
	public UIButton mode1Btn;

	[SerializeField]
	public UIButton mode2Btn;

	[SerializeField]
	public UIButton mode3Btn;

	[Header("Select box")]
	[SerializeField]
	public RectTransform selectBoxRt;

	[SerializeField]
	public RectTransform select0BtnRect;

	[SerializeField]
	public RectTransform select1BtnRect;

	[SerializeField]
	public RectTransform select2BtnRect;

	[SerializeField]
	public RectTransform select3BtnRect;

	[SerializeField]
	public RectTransform block;

	[SerializeField]
	public UIButton select0Btn;

	[SerializeField]
	public UIButton select1Btn;

	[SerializeField]
	public UIButton select2Btn;

	[SerializeField]
	public UIButton select3Btn;

	[SerializeField]
	public Sprite highPriorityBgNormal;

	[SerializeField]
	public Sprite highPriorityBgSpecial;

	[SerializeField]
	public Image highPriorityBg;

	[SerializeField]
	public Text vsGroundRangeText;

	[SerializeField]
	public Text vsSpaceRangeText;

	[SerializeField]
	public Text pitchLimitText;

	[SerializeField]
	public Text killCntText;

	[SerializeField]
	public Text totalDamageText;

	[Header("Detail Group")]
	[SerializeField]
	public RectTransform vsGroundRangeLabelRt;

	[SerializeField]
	public RectTransform vsGroundRangeTextRt;

	[SerializeField]
	public RectTransform vsSpaceRangeLabelRt;

	[SerializeField]
	public RectTransform vsSpaceRangeTextRt;

	[SerializeField]
	public RectTransform vsKillCountLabelRt;

	[SerializeField]
	public RectTransform vsKillCountTextRt;

	[SerializeField]
	public RectTransform vsTotalDamageLabelRt;

	[SerializeField]
	public RectTransform vsTotalDamageTextRt;

	[SerializeField]
	public RectTransform pitchDownMaxLabelRt;

	[SerializeField]
	public RectTransform pitchDownMaxTextRt;

	[SerializeField]
	public Color powerNormalColor;

	[SerializeField]
	public Color powerLowColor;

	[SerializeField]
	public Color powerNormalIconColor;

	[SerializeField]
	public Color powerLowIconColor;

	[SerializeField]
	public Color powerOffColor;

	[SerializeField]
	public Color fireReadyColor;

	[SerializeField]
	public Color fireChargingColor;

	[SerializeField]
	public Color idleColor;

	[SerializeField]
	public Color workNormalColor;

	[SerializeField]
	public Color workStoppedColor;

	[SerializeField]
	public Color chargeColor;

	[SerializeField]
	public Color coldColor;

	[SerializeField]
	public Color supernovaChargingColor;

	[SerializeField]
	public Color onSupernovaColor;

	[SerializeField]
	public Color disableModeColor;

	[SerializeField]
	public Color emptyAmmoPanelColor;

	[SerializeField]
	public Color normalAmmoPanelColor;

	[SerializeField]
	public Color fireDotWaitColor;

	[SerializeField]
	public Color laserFire;

	[SerializeField]
	public Color laserFireWait;

	[SerializeField]
	public Sprite highPrioritySprite;

	[SerializeField]
	public Sprite normalPrioritySprite;

	[SerializeField]
	public Sprite lowPrioritySprite;

	[SerializeField]
	public Sprite fullTransparentSprite;

	/// <summary>
	/// Set in _OnOpen from GameMain.data.factory; defenseSystem, factorySystem and powerSystem are
	/// read from it, so all of them point at the same factory until the window is opened again.
	/// </summary>
	public PlanetFactory factory;

	public FactorySystem factorySystem;

	public DefenseSystem defenseSystem;

	public PowerSystem powerSystem;

	public Player player;

	public WarningSystem warningSystem;

	public StringBuilder powerServedSB;

	public StringBuilder powerCurrentSB;

	public StringBuilder powerBurstSB;

	public StringBuilder totalKillCountSB;

	public StringBuilder totalDamageSB;

	public GameHistoryData history;

	/// <summary>
	/// Static, so one value is shared by every instance of this window rather than kept per turret.
	/// </summary>
	public static int burstModeIndex;

	/// <summary>
	/// Recomputed from turret.type on every _OnUpdate, so this flag and isDisturb describe the
	/// turret as of the last refresh.
	/// </summary>
	public bool isLaser;

	public bool isDisturb;

	public bool refreshPool;

	public int vsModeSelectIndex;

	public int lastMuzzleIndex;

	public int lastRoundFire;

	public float ammoBgFillAmount;

	public float ammoFillAmount;

	public float fillStep;

	public float ammoMaxNum;

	public float ammoMaxNum_Distrub;

	public float ammoMaxNum_24;

	public float ammoMaxNum_20;

	public float ammoMaxNum_12;

	public float ammoMaxNum_10;

	/// <summary>
	/// Index into defenseSystem.turrets.buffer; 0 means no turret is shown, which makes _OnUpdate
	/// return at once, and _OnClose sets it back to 0.
	/// </summary>
	public int _turretId;

	public double dblClickTime;

	public int dblClickItemId;

	public const int LASER_TOWER_ID = 3002;

	// The turret the window shows, of the local factory's defense system.
	public int turretId
	{
		get
		{
			return this._turretId;
		}
	}

	public override bool _OnInit()
	{
		return true;
	}

	/// <summary>
	/// Each listener added here is removed in _OnUnregEvent with the same method group; the removal
	/// matches because delegates made from the same instance method compare equal.
	/// </summary>
	public override void _OnRegEvent()
	{
		this.activeSingleBtn.onClick.AddListener(this.OnActiveSingleClick);
		this.activeGroupBtn.onClick.AddListener(this.OnActiveGroupClick);
		this.activeGlobalBtn.onClick.AddListener(this.OnActiveGlobalClick);
		this.phaseShiftSlider.onValueChanged.AddListener(this.OnPhaseShiftSliderChange);
	}

	public override void _OnUnregEvent()
	{
		this.activeSingleBtn.onClick.RemoveListener(this.OnActiveSingleClick);
		this.activeGroupBtn.onClick.RemoveListener(this.OnActiveGroupClick);
		this.activeGlobalBtn.onClick.RemoveListener(this.OnActiveGlobalClick);
		this.phaseShiftSlider.onValueChanged.RemoveListener(this.OnPhaseShiftSliderChange);
	}

	/// <summary>
	/// The cached references are set first because the slider setup and _OnUpdate both go through
	/// defenseSystem.
	/// </summary>
	public override void _OnOpen()
	{
		this.factory = GameMain.data.factory;
		this.factorySystem = this.factory.factorySystem;
		this.defenseSystem = this.factory.defenseSystem;
		this.powerSystem = this.factory.powerSystem;
		this.player = GameMain.mainPlayer;
		this.history = GameMain.history;
		// The phase runs over the ticks of one round of fire.
		TurretComponent turret = this.defenseSystem.turrets.buffer[this._turretId];
		this.phaseShiftSlider.minValue = 0f;
		// Mathf.Max keeps the range from collapsing: roundFire 0 gives 0..1 instead of 0..0, while
		// roundFire 6 gives 0..6.
		this.phaseShiftSlider.maxValue = Mathf.Max(turret.roundFire, 1);
		// Whole numbers match the (int) cast in OnPhaseShiftSliderChange, so the stored phase
		// never loses a fraction.
		this.phaseShiftSlider.wholeNumbers = true;
		// If the listener is already registered, assigning value can raise onValueChanged; a
		// phasePos above the new maximum is clamped by the slider, and the handler then writes the
		// clamped value back into the turret.
		this.phaseShiftSlider.value = turret.phasePos;
		// Refreshes at once so the window does not show the previous turret's texts until the next
		// update.
		this._OnUpdate();
	}

	public override void _OnClose()
	{
		// Only the id is cleared; the cached system references stay until the next _OnOpen
		// replaces them.
		this._turretId = 0;
	}

	// The turret's name and id, its ammunition, kills and damage, its phase and whether it searches actively.
	public override void _OnUpdate()
	{
		// Guards the closed state and the unused slot 0 of the turret pool.
		if (this._turretId <= 0)
		{
			return;
		}
		// Taken by ref so the fields read below are the pool's current values.
		ref TurretComponent turret = ref this.defenseSystem.turrets.buffer[this._turretId];
		// The entity's protoId picks the item proto whose name heads the window.
		ItemProto proto = LDB.items.Select(this.factory.entityPool[turret.entityId].protoId);
		// A missing proto leaves only the id: turret 12 with proto name "X" shows "X #12", and
		// without a proto it shows " #12".
		this.titleText.text = (proto != null ? proto.name : "") + " #" + this._turretId;
		this.isLaser = turret.type == ETurretType.Laser;
		this.isDisturb = turret.type == ETurretType.Disturb;
		this.ammoCntText.text = turret.bulletCount.ToString();
		this.killCntText.text = turret.totalKillCount.ToString();
		this.totalDamageText.text = turret.totalDamage.ToString();
		this.phaseText.text = turret.phasePos.ToString();
		// Shows only this turret's flag, so turrets switched on by the group or global buttons are
		// not reflected here.
		this.activeSingleBtn.highlighted = turret.activeSearch;
	}

	// The turret, the turrets of its group, or every turret of the factory search for targets actively.
	public void OnActiveSingleClick(int data)
	{
		// The click's int data is ignored; this toggles, so a second click turns active search off
		// again.
		ref TurretComponent turret = ref this.defenseSystem.turrets.buffer[this._turretId];
		turret.activeSearch = !turret.activeSearch;
	}

	public void OnActiveGroupClick(int data)
	{
		// Passes this turret's group number; a group click only ever sets the flag to true and
		// never clears it.
		this.SetActiveSearch(this.defenseSystem.turrets.buffer[this._turretId].group);
	}

	public void OnActiveGlobalClick(int data)
	{
		// -1 falls under the group < 0 test in SetActiveSearch, so every live turret is set.
		this.SetActiveSearch(-1);
	}

	// Every turret of the group (-1: of any group) searches actively.
	public void SetActiveSearch(int group)
	{
		// Works on the pool's buffer directly, so the flags change in the shared turret data, not
		// in a copy.
		DataPool<TurretComponent> turrets = this.defenseSystem.turrets;
		// Starts at 1 because slot 0 is not a turret, and stops at cursor, the end of the used
		// part of the buffer.
		for (int i = 1; i < turrets.cursor; i++)
		{
			// A slot whose id differs from its index is treated as empty and skipped; any negative
			// group counts as every group, so group 2 touches only turrets with group 2 while -1
			// touches all live ones.
			if (turrets.buffer[i].id == i && (group < 0 || turrets.buffer[i].group == group))
			{
				turrets.buffer[i].activeSearch = true;
			}
		}
	}

	// The turret's phase: where in the round its muzzles fire.
	public void OnPhaseShiftSliderChange(float value)
	{
		// The cast truncates, but with wholeNumbers on the slider's values are already integral;
		// the value is written with no further range check.
		this.defenseSystem.turrets.buffer[this._turretId].phasePos = (int)value;
	}
}
