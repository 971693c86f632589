/*
 * Binds to the main player's mecha and shows its stats in this window's text fields. _OnCreate
 * makes the two fleet entry lists, _OnInit reads the mecha and history from GameMain and fills
 * those lists by cloning the ground and space templates, _OnOpen opens every entry and its fighter
 * entries and then refreshes the texts at once, and _OnClose and _OnFree close and free the
 * entries again. The lists must exist before _OnInit runs, and mecha must be set before any
 * _OnUpdate, which rewrites the armor durability, core energy, walk speed and replicate speed
 * texts on each call.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

/// <summary>
/// The window's lifecycle runs through the _On* overrides of ManualBehaviour, and the
/// SerializeField references below are wired in the Unity inspector.
/// </summary>
public class UIMechaWindow : ManualBehaviour
{
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public RectTransform fleetGroupRectTrans;
    [SerializeField] public RectTransform fleetConfigGroupRectTrans;
    [SerializeField] public Image reactorIconSprite;
    [SerializeField] public Image reactorProgress;
    [SerializeField] public UIButton reactorItemTipButton;
    [SerializeField] public Button reactorColButton;
    [SerializeField] public Image[] reactorIncImages;
    [SerializeField] public Image ammoIconSprite;
    [SerializeField] public Image ammoProgress;
    [SerializeField] public Image[] ammoIncImages;
    [SerializeField] public Image bombSprite;
    [SerializeField] public Image laserSprite;
    [SerializeField] public Image laserProgress;
    [SerializeField] public GameObject fighterGroup;
    [SerializeField] public GameObject fleetGroup;
    [SerializeField] public GameObject fighterGroupPlaceholder;
    [SerializeField] public GameObject fleetGroupPlaceholder;
    [SerializeField] public GameObject fleetSwitchGroup;
    [SerializeField] public GameObject fleetPageGroup;
    [SerializeField] public UIMechaFleetEntry groundFleetEntry;
    [SerializeField] public UIMechaFleetEntry SpaceFleetEntry;
    [SerializeField] public Image collapseUp1Image;
    [SerializeField] public Image collapseUp2Image;
    [SerializeField] public Image collapseDown1Image;
    [SerializeField] public Image collapseDown2Image;
    [SerializeField] public RectTransform currentAmmoTrans;
    [SerializeField] public RectTransform currentFuelTrans;
    [SerializeField] public RectTransform ammoTipPanel;
    [SerializeField] public Text ammoDamageValue;
    [SerializeField] public Text ammoRateValue;
    [SerializeField] public Text ammoRangeValue;
    [SerializeField] public Text ammoEnergyCostValue;
    [SerializeField] public RectTransform laserTipPanel;
    [SerializeField] public Text laserDamageValue;
    [SerializeField] public Text laserRangeValue;
    [SerializeField] public Text laserEnergyCostValue;
    [SerializeField] public Text laserEnergyRechargeValue;
    [SerializeField] public Text laserEnergyValue;
    [SerializeField] public Text ammoTipTitleText;
    [SerializeField] public Text laserTipTitleText;
    [SerializeField] public Text droneCountText;
    [SerializeField] public Text collapseFleetButtonText;
    [SerializeField] public Text bombActiveButtonText;
    [SerializeField] public UIButton autoReplenishFuelButton;
    [SerializeField] public UIButton autoReplenishWarperButton;
    [SerializeField] public UIButton autoReplenishAmmoButton;
    [SerializeField] public UIButton autoReplenishHangarButton;
    [SerializeField] public UIButton autoReplenishFleetButton;
    [SerializeField] public UIButton replaceFuelButton;
    [SerializeField] public UIButton ammoActiveButton1;
    [SerializeField] public UIButton ammoActiveButton2;
    [SerializeField] public UIButton ammoActiveButton3;
    [SerializeField] public UIButton ammoActiveAutoButton1;
    [SerializeField] public UIButton ammoActiveAutoButton2;
    [SerializeField] public UIButton ammoActiveAutoButton3;
    [SerializeField] public UIButton ammoActiveManualButton1;
    [SerializeField] public UIButton ammoActiveManualButton2;
    [SerializeField] public UIButton ammoActiveManualButton3;
    [SerializeField] public UIButton laserActiveButton;
    [SerializeField] public UIButton laserActiveAutoButton;
    [SerializeField] public UIButton laserActiveManualButton;
    [SerializeField] public UIButton bombActiveButton;
    [SerializeField] public UIButton groundFleetButton;
    [SerializeField] public UIButton spaceFleetButton;
    [SerializeField] public UIButton fleetPageButton;
    [SerializeField] public UIButton groundFleetTypeButton;
    [SerializeField] public UIButton spaceFleetTypeButton;
    [SerializeField] public UIButton collapseFleetButton;


    /// <summary>
    /// In this group _OnUpdate writes propValue1_1, the durability of the mecha's custom armor as a
    /// whole number.
    /// </summary>
    [Header("耐久")]
    [SerializeField] public Text propValue1_1;
    [SerializeField] public UIButton armorCustomizeButton;
    [SerializeField] public UIButton infoTip_1;
    [SerializeField] public bool mouseHoverInfo_1;


    [Header("护盾")]
    [SerializeField] public GameObject infoGroup2;
    [SerializeField] public GameObject infoGroupPlaceHolder2;

    [SerializeField] public Text propValue2_1;
    [SerializeField] public Text propValue2_2;
    [SerializeField] public Text propValue2_3;
    [SerializeField] public Text propValue2_4;
    [SerializeField] public Text propValue2_5;
    [SerializeField] public Text propLabel2_2;
    [SerializeField] public Text propLabel2_3;
    [SerializeField] public Text propLabel2_4;
    [SerializeField] public UIButton shieldRechargeButton;
    [SerializeField] public UIButton shieldRechargeSpeedButton;
    [SerializeField] public RectTransform shieldRechargeSpeedButtonRect;
    [SerializeField] public Image shieldRechargeSpeedButtonImage;
    [SerializeField] public UIButton infoTip_2;
    [SerializeField] public bool mouseHoverInfo_2;


    /// <summary>
    /// In this group _OnUpdate writes propValue3_1, the core energy over its cap in megajoules.
    /// </summary>
    [Header("能量")]
    [SerializeField] public Text propValue3_1;
    [SerializeField] public Text propValue3_2;
    [SerializeField] public Text propValue3_3;
    [SerializeField] public Text propValue3_4;
    [SerializeField] public Text propValue3_5;
    [SerializeField] public Text propValue3_6;
    [SerializeField] public Text propLabel3_0;
    [SerializeField] public Text propLabel3_2;
    [SerializeField] public Text propLabel3_3;
    [SerializeField] public Text propLabel3_4;
    [SerializeField] public UIButton infoTip_3;
    [SerializeField] public bool mouseHoverInfo_3;
    [SerializeField] public RectTransform energyDetailTrans;
    [SerializeField] public Text energyDetailText;

    /// <summary>
    /// In this group _OnUpdate writes propValue4_1, the walk speed in metres per second.
    /// </summary>
    [Header("移动状态")]
    [SerializeField] public Text propValue4_1;
    [SerializeField] public Text propLabel4_2;
    [SerializeField] public UIButton infoTip_4;
    [SerializeField] public bool mouseHoverInfo_4;

    /// <summary>
    /// In this group _OnUpdate writes propValue5_1, the replicate speed as a multiplier.
    /// </summary>
    [Header("建设")]
    [SerializeField] public Text propValue5_1;
    [SerializeField] public Text propValue5_2;
    [SerializeField] public Text propValue5_3;
    [SerializeField] public Text propValue5_4;
    [SerializeField] public Text propLabel5_0;
    [SerializeField] public Text propLabel5_02;
    [SerializeField] public UIButton droneEnableButton;
    [SerializeField] public UIButton dronePriorityButton;
    [SerializeField] public Image dronePriorityButtonImage;
    [SerializeField] public UIButton droneConstructEnableButton;
    [SerializeField] public UIButton droneRepairEnableButton;
    [SerializeField] public Image droneConstructPriorityImage;
    [SerializeField] public Image droneRepairPriorityImage;
    [SerializeField] public UIButton autoReconstructButton;
    [SerializeField] public UIButton infoTip_5;
    [SerializeField] public bool mouseHoverInfo_5;
    public float mouseHoverInfoTime;




    [SerializeField] public UIStorageGrid fuelGrid;
    [SerializeField] public UIStorageGrid warpGrid;
    [SerializeField] public UIStorageGrid ammoGrid;
    [SerializeField] public UIStorageGrid bombGrid;
    [SerializeField] public UIStorageGrid fighterGrid;
    [SerializeField] public Color normalTextColor0;
    [SerializeField] public Color redTextColor;
    [SerializeField] public Color grayTextColor;
    [SerializeField] public Color blue0TextColor;
    [SerializeField] public Color blue1TextColor;
    [SerializeField] public Color blue2TextColor;
    [SerializeField] public Color orangeTextColor;
    [SerializeField] public Color ammoProgressNormalColor;
    [SerializeField] public Color ammoProgressDisableColor;
    [SerializeField] public Color laserIconOnColor;
    [SerializeField] public Color laserIconOffColor;
    [SerializeField] public Color laserProgressNormalColor;
    [SerializeField] public Color laserProgressRechargeColor;
    [SerializeField] public Color laserProgressDisableColor;
    [SerializeField] public Sprite speed1;
    [SerializeField] public Sprite speed2;
    [SerializeField] public Sprite speed3;
    [SerializeField] public Sprite priorConstruct;
    [SerializeField] public Sprite priorRepair;
    [SerializeField] public Sprite priorBalance;
    public StringBuilder prop2_1str;
    public StringBuilder prop2_3str;
    public StringBuilder prop2_4str;
    public StringBuilder prop3_1str;
    public StringBuilder prop3_2str;
    public StringBuilder prop3_3str;
    public StringBuilder prop3_4str;
    public StringBuilder laserTip1_str;
    public StringBuilder laserTip2_str;
    public StringBuilder laserTip3_str;
    public StringBuilder laserTip4_str;
    public StringBuilder ammoTip_str;
    public StringBuilder textBuilderW;
    public StringBuilder textBuilderW2;
    public int fleetTabIndex;
    public int fleetPageIndex;
    /// <summary>
    /// gFleetEntries holds the ground fleet entries and sFleetEntries the space ones;
    /// InitFleetEntries grows each to Mecha.kFleetCount clones.
    /// </summary>
    public List<UIMechaFleetEntry> gFleetEntries;
    public List<UIMechaFleetEntry> sFleetEntries;
    public UIButton[] fleetPageButtons;
    public UIButton[] fleetTypeButtons;
    public int fleetConfigFrame;
    public int _fleetConfigIndex;
    public int hoverAmmoIndex;
    public float ammoTipDelayTime;
    public float laserTipDelayTime;
    public bool hoverLaserIcon;
    public bool hoverCurrentAmmoIcon;
    public UIItemTip ammoItemTip;

    /// <summary>
    /// Taken from GameMain.history in _OnInit and set back to null in _OnFree.
    /// </summary>
    public GameHistoryData history;
    /// <summary>
    /// Reset to 0 in _OnOpen and raised at the start of each _OnUpdate, so the update run during
    /// opening already sees 1.
    /// </summary>
    public int frame;
    public int _info2_sens_counter;
    public int _mecha_energy_detail_frame;

    // The parent of the fleet entries and the switch groups of the ground and space fleets.
    [SerializeField] public RectTransform fleetListTrans;
    [SerializeField] public RectTransform[] switchGroups;

    /// <summary>
    /// Both set in _OnInit and cleared in _OnFree; _OnUpdate reads mecha without a null check, so
    /// it may only run between those two calls.
    /// </summary>
    public Player player;
    public Mecha mecha;

    public override void _OnCreate()
    {
        // The lists are made here, not in _OnInit, so if _OnInit runs again InitFleetEntries
        // reuses the entries already in them instead of cloning new ones.
        this.gFleetEntries = new List<UIMechaFleetEntry>();
        this.sFleetEntries = new List<UIMechaFleetEntry>();
    }

    // The window takes the running game's mecha and makes an entry per fleet slot.
    public override bool _OnInit()
    {
        // GameMain.mainPlayer must already exist, since its mecha is read on the next line without
        // a check.
        this.player = GameMain.mainPlayer;
        this.mecha = this.player.mecha;
        this.history = GameMain.history;
        // Ground entries are cloned from groundFleetEntry with isSpace false, space entries from
        // SpaceFleetEntry with isSpace true.
        this.InitFleetEntries(this.gFleetEntries, this.groundFleetEntry, false);
        this.InitFleetEntries(this.sFleetEntries, this.SpaceFleetEntry, true);
        return true;
    }

    /// <summary>
    /// Clones the template only where the list is short, then orders and sets up every entry. For
    /// example, if the list holds two entries and the loop runs three times, only the third pass
    /// clones, while all three are reordered and initialised again.
    /// </summary>
    public void InitFleetEntries(List<UIMechaFleetEntry> entries, UIMechaFleetEntry template, bool isSpace)
    {
        // The template is hidden first, and Instantiate copies its active state, so every clone
        // made after this also starts inactive and the template itself never shows as an entry.
        template.gameObject.SetActive(false);
        for (int i = 0; i < Mecha.kFleetCount; i++)
        {
            if (entries.Count <= i)
            {
                // Clones go under the template's own parent so they share its layout.
                entries.Add(GameObject.Instantiate(template, template.transform.parent));
            }
            // An entry's fleet index is its place in the list, after the template's.
            entries[i].transform.SetSiblingIndex(i + 1);
            // These references are assigned before _Init so they are in place when it runs.
            entries[i].mecha = this.mecha;
            entries[i].gameData = GameMain.data;
            entries[i].mechaWindow = this;
            entries[i].isSpace = isSpace;
            // _Init runs on every entry on each call, including entries kept from an earlier call.
            entries[i]._Init();
        }
    }

    /// <summary>
    /// The same method is removed in _OnUnregEvent, so the handler is not left attached to the
    /// button.
    /// </summary>
    public override void _OnRegEvent()
    {
        this.armorCustomizeButton.onClick += this.OnArmorCustomizeButtonClick;
    }

    public override void _OnUnregEvent()
    {
        this.armorCustomizeButton.onClick -= this.OnArmorCustomizeButtonClick;
    }

    // The armor's customize button: the mecha editor opens in place of the game UI.
    public void OnArmorCustomizeButtonClick(int obj)
    {
        UIRoot.instance.OpenMechaEditor();
    }

    /// <summary>
    /// Frees every entry in both lists but leaves the entries in them, then drops the references
    /// taken in _OnInit; _OnUpdate would throw after this point.
    /// </summary>
    public override void _OnFree()
    {
        foreach (UIMechaFleetEntry entry in this.gFleetEntries)
        {
            entry._Free();
        }
        foreach (UIMechaFleetEntry entry in this.sFleetEntries)
        {
            entry._Free();
        }
        this.mecha = null;
        this.player = null;
        this.history = null;
    }

    public override void _OnOpen()
    {
        this.OpenFleetEntries(this.gFleetEntries);
        this.OpenFleetEntries(this.sFleetEntries);
        // The frame counter restarts, and one update runs right away so the texts show current
        // values when the window opens instead of stale ones until the next tick.
        this.frame = 0;
        this._OnUpdate();
    }

    /// <summary>
    /// Each fleet entry is opened before the fighter entries it holds.
    /// </summary>
    public void OpenFleetEntries(List<UIMechaFleetEntry> entries)
    {
        foreach (UIMechaFleetEntry entry in entries)
        {
            entry._Open();
            foreach (UIMechaFighterEntry fighterEntry in entry.fighterEntries)
            {
                fighterEntry._Open();
            }
        }
    }

    public override void _OnClose()
    {
        foreach (UIMechaFleetEntry entry in this.gFleetEntries)
        {
            entry._Close();
        }
        foreach (UIMechaFleetEntry entry in this.sFleetEntries)
        {
            entry._Close();
        }
    }

    // The mecha's durability (of the armor of its appearance), energy, core and speeds.
    public override void _OnUpdate()
    {
        this.frame++;
        // The armor properties are computed from the custom armor nodes on each call, and "0"
        // rounds the durability, for example 1234.6 shows as 1235.
        this.propValue1_1.text = MechaArmorPropertyDesc.Calculate(this.mecha.appearance.customArmor.nodes, false).durability.ToString("0");
        // Dividing by 1,000,000 turns joules into megajoules: 2,500,000 over a cap of 10,000,000
        // shows as "2.5 / 10.0 MJ".
        this.propValue3_1.text = (this.mecha.coreEnergy / 1000000.0).ToString("0.0") + " / " + (this.mecha.coreEnergyCap / 1000000.0).ToString("0.0") + " MJ";
        // One decimal place, so a walk speed of 8.24 shows as "8.2 m/s".
        this.propValue4_1.text = this.mecha.walkSpeed.ToString("0.0") + " m/s";
        // A replicate speed of 1.5 shows as "1.5x".
        this.propValue5_1.text = this.mecha.replicateSpeed.ToString("0.0") + "x";
    }
}
