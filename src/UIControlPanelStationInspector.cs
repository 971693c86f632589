/*
 * Drives the control-panel inspector for one logistics station. SetData resolves the planet,
 * factory, transport and the station from the transport's pool, and when the inspector is active
 * OnStationIdChange fills the header and rebuilds the storage rows, or closes the inspector if no
 * station was found. The four tab buttons share OnTabButtonClick and are told apart by the enum
 * value stored in each button's data on open; SetTabPanel shows the matching group and opens the
 * transport or route sub-panel, while storage rows open only on the info tab. _OnUpdate refreshes
 * the fleet counts only while the cached station still carries the stored id, and event_lock keeps
 * programmatic name changes out of the station.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using CommonAPI;
using System.Runtime.CompilerServices;

public class UIControlPanelStationInspector : UIControlPanelInspector
{
    /// <summary>
    /// Handed to the transport panel and the route view panel in _OnInit, so it must be assigned
    /// before initialization.
    /// </summary>
    [SerializeField]
    public UIControlPanelWindow masterWindow;

    [Header("Top")]
    [SerializeField]
    public Image stationIconImage;
    [SerializeField]
    public InputField nameInput;
    [SerializeField]
    public Text namePlaceHolderText;
    [SerializeField]
    public Text planetNameText;
    [SerializeField]
    public Text planetDistanceText;

    [Header("Buttom")]
    [SerializeField]
    public UIButton infoTabButton;
    [SerializeField]
    public UIButton settingTabButton;
    [SerializeField]
    public UIButton transportTabButton;
    [SerializeField]
    public UIButton routeTabButton;

    [Header("Infomation UI")]
    // Storage Begin
    [SerializeField]
    public RectTransform storageInfoRectTransform;
    [SerializeField]
    public RectTransform deliveryGroupRectTransform;
    [SerializeField]
    public RectTransform veinCollectorRectTransform;
    //Storage End

    // Power Group Begin
    [SerializeField]
    public RectTransform powerGroupRect;
    [SerializeField]
    public Image powerIconImage;
    [SerializeField]
    public Text powerText;
    [SerializeField]
    public Text stateText;
    [SerializeField]
    public Text energyText;
    [SerializeField]
    public Image energyBar;
    // Power Group End

    // Drone Group Begin
    [SerializeField]
    public UIButton droneIconButton;
    [SerializeField]
    public Image droneIconImage;
    [SerializeField]
    public Text droneCountText;
    [SerializeField]
    public UIButton droneAutoReplenishButton;
    // Drone Group End
    // Ship Group Begin
    [SerializeField]
    public UIButton shipIconButton;
    [SerializeField]
    public Image shipIconImage;
    [SerializeField]
    public Text shipCountText;
    [SerializeField]
    public UIButton shipAutoReplenishButton;
    // Ship Group End

    // Warper Group Begin
    [SerializeField]
    public UIButton warperIconButton;
    [SerializeField]
    public Image warperIconImage;
    [SerializeField]
    public Text warperCountText;
    [SerializeField]
    public UIControlPanelVeinCollectorPanel veinCollectorPanel;

    // Warper Group End
    [SerializeField]
    public GameObject droneGo;
    [SerializeField]
    public GameObject shipGo;
    [SerializeField]
    public GameObject warperGo;
    [SerializeField]
    public GameObject powerStateObj;
    [SerializeField]
    public RectTransform sepLineButton;

    /// <summary>
    /// Template cloned by RefreshStorageUIs under storageInfoRectTransform, one clone per storage
    /// slot.
    /// </summary>
    [SerializeField]
    public UIControlPanelStationStorage storageUIPrefab;
    /// <summary>
    /// Pool of storage rows indexed by storage slot; created empty in _OnCreate and only ever
    /// grown, so after a station with more slots it holds extra rows that stay closed.
    /// </summary>
    public UIControlPanelStationStorage[] storageUIs;

    // Configuration UIs Begin
    [Header("Configuration UIs")]
    [SerializeField]
    public RectTransform configGroup;
    [SerializeField]
    public RectTransform maxChargePowerGroup;
    [SerializeField]
    public RectTransform maxTripDroneGroup;
    [SerializeField]
    public RectTransform maxTripVesselGroup;
    [SerializeField]
    public RectTransform includeOrbitCollectorGroup;
    [SerializeField]
    public RectTransform warperDistanceGroup;
    [SerializeField]
    public RectTransform warperNecessaryGroup;
    [SerializeField]
    public RectTransform minDeliverDroneGroup;
    [SerializeField]
    public RectTransform minDeliverVesselGroup;
    [SerializeField]
    public RectTransform minPilerGroup;
    [SerializeField]
    public RectTransform maxMiningSpeedGroup;
    [SerializeField]
    public RectTransform pilerTechGroup;

    [SerializeField]
    public Slider maxChargePowerSlider;
    [SerializeField]
    public Text maxChargePowerValue;
    [SerializeField]
    public Slider maxTripDroneSlider;
    [SerializeField]
    public Text maxTripDroneValue;
    [SerializeField]
    public Slider maxTripVesselSlider;
    [SerializeField]
    public Text maxTripVesselValue;
    [SerializeField]
    public UIButton includeOrbitCollectorButton;
    [SerializeField]
    public Image includeOrbitCollectorCheck;
    [SerializeField]
    public Slider warperDistanceSlider;
    [SerializeField]
    public Text warperDistanceValue;
    [SerializeField]
    public UIButton warperNecessaryButton;
    [SerializeField]
    public Image warperNecessaryCheck;
    [SerializeField]
    public Slider minDeliverDroneSlider;
    [SerializeField]
    public Text minDeliverDroneValue;
    [SerializeField]
    public Slider minDeliverVesselSlider;
    [SerializeField]
    public Text minDeliverVesselValue;
    [SerializeField]
    public Slider maxMiningSpeedSlider;
    [SerializeField]
    public Text maxMiningSpeedValue;
    [SerializeField]
    public Slider minPilerSlider;
    [SerializeField]
    public Image minPilerSliderFillImage;
    [SerializeField]
    public Text minPilerValue;
    [SerializeField]
    public UIButton techPilerButton;
    [SerializeField]
    public Image techPilerCheck;
    // Configuration UIs End

    [Header("Priority UIs")]
    // Priority Group Begin
    [SerializeField]
    public RectTransform priorityGroup;
    [SerializeField]
    public UIButton s2sSettingBtn;
    [SerializeField]
    public UIButton a2aSettingBtn;
    [SerializeField]
    public UIButton s2sSettingRightBtn;
    [SerializeField]
    public UIButton a2aSettingRightBtn;
    [SerializeField]
    public UIButton groupSettingRightBtn;
    [SerializeField]
    public UIButton[] groupBtns;
    [SerializeField]
    public Text s2sSettingTipText;
    [SerializeField]
    public Text s2sMatchedCountText;
    [SerializeField]
    public Text a2aMatchedCountText;
    [SerializeField]
    public Text groupMatchedCountText;
    [SerializeField]
    public UIComboBox behaviorComboBox;
    // Priority Group End

    [Header("Route Setting Panel")]
    [SerializeField]
    public UIStationRoutePanel uiRoutePanel;

    [Header("Route View Panel")]
    [SerializeField]
    public UIControlPanelStationRouteViewPanel uiRouteViewPanel;

    [Header("Transport Panel")]
    [SerializeField]
    public UIControlPanelStationTransportPanel uiTransportPanel;

    [Header("Scroll View")]
    [SerializeField]
    public RectTransform stationGroupContentRect;
    [SerializeField]
    public RectTransform infoRectTransform;
    [SerializeField]
    public RectTransform settingRectTransform;

    [Header("station-setting Panel Setting")]
    public const int kOptionsBeginYOffset = -24;
    public const int kOptionsPadding = 20;
    public const int kMaxStoragePadding = 6;

    [Header("Colors & Settings")]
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
    public Color powerOffIconColor;
    [SerializeField]
    public Color energyBarColor0;
    [SerializeField]
    public Color energyBarColor1;
    [SerializeField]
    public Color energyTextColor0;
    [SerializeField]
    public Color energyTextColor1;
    [SerializeField]
    public Color energyTextColor2;
    [SerializeField]
    public Color idleColor;
    [SerializeField]
    public Color chargeColor;
    [SerializeField]
    public Color orderInColor;
    [SerializeField]
    public Color orderOutColor;
    [SerializeField]
    public Color warningTipColor;
    [SerializeField]
    public Color normalTipColor;

    [Header("Storage Colors & Settings")]
    [SerializeField]
    public Color storageSupplyColor;
    [SerializeField]
    public Color storageDemandColor;
    [SerializeField]
    public Color storageNoneSpColor;
    [SerializeField]
    public Color storageNoneItemColor;
    [SerializeField]
    public Color storageOrderInColor;
    [SerializeField]
    public Color storageOrderOutColor;
    [SerializeField]
    public Color storageOrderInTextColor;
    [SerializeField]
    public Color storageOrderOutTextColor;
    [SerializeField]
    public Color storageOrderNoneTextColor;

    [Header("Pair Panel Colors")]
    [SerializeField]
    public Color unnamedColor;
    [SerializeField]
    public Color renamedColor;
    [SerializeField]
    public Color storagePairColor;
    [SerializeField]
    public Color storageNotPairColor;
    [SerializeField]
    public Color storagePairBackgroundColor;
    [SerializeField]
    public Color estimatedTimeColor;
    [SerializeField]
    public Color currentPlanetColor;

    /// <summary>
    /// Id the inspector was asked to show; _OnUpdate compares it with station.id and skips its work
    /// when the cached pool entry no longer carries this id.
    /// </summary>
    public int _stationId;

    public PlanetFactory factory;
    public PlanetTransport transport;
    public PowerSystem powerSystem;
    public FactorySystem factorySystem;
    public Player player;
    public GameData gameData;
    public PlanetData planet;
    /// <summary>
    /// Null when SetData found no planet, factory, transport or valid pool index; methods that
    /// touch the station check this first or rely on a caller that did.
    /// </summary>
    public StationComponent station;
    public StringBuilder powerServedSB;
    public StringBuilder powerAccumulatedSB;
    /// <summary>
    /// Raised while OnStationIdChange writes the station name into nameInput, so OnNameInputSubmit
    /// does not store that text back.
    /// </summary>
    public bool event_lock;
    /// <summary>
    /// Selected tab; _OnClose sets it to None, and RefreshStorageUIs opens rows only while it is
    /// Info.
    /// </summary>
    public EUIControlPanelStationPanel currentTabPanel;

    public float planetNameTextWidthLimit;

    public HashSet<int> tmp_astro_hash;
    public int groupCount;
    public int s2sCount;

    public override void _OnCreate()
    {
        // The buffers and an empty storage array are made once here, so later code can read
        // storageUIs.Length without a null check.
        this.powerServedSB = new StringBuilder();
        this.powerAccumulatedSB = new StringBuilder();
        this.tmp_astro_hash = new HashSet<int>();
        this.storageUIs = new UIControlPanelStationStorage[0];
    }

    public override bool _OnInit()
    {
        // Both sub-panels get the owning window before either of them is opened.
        this.uiTransportPanel.controlPanel = this.masterWindow;
        this.uiRouteViewPanel.masterWindow = this.masterWindow;
        return true;
    }

    public override void _OnFree()
    {
        // Dropping the references makes _OnUpdate return early and lets a later SetData start from
        // nothing.
        this.station = null;
        this.factory = null;
        this._stationId = 0;
    }

    public override void _OnRegEvent()
    {
        // One handler serves all four tabs; it tells them apart by the data value assigned in
        // _OnOpen.
        this.infoTabButton.onClick += this.OnTabButtonClick;
        this.settingTabButton.onClick += this.OnTabButtonClick;
        this.transportTabButton.onClick += this.OnTabButtonClick;
        this.routeTabButton.onClick += this.OnTabButtonClick;
        this.nameInput.onEndEdit.AddListener(this.OnNameInputSubmit);
    }

    public override void _OnUnregEvent()
    {
        // Mirrors _OnRegEvent so each handler added there is removed here.
        this.infoTabButton.onClick -= this.OnTabButtonClick;
        this.settingTabButton.onClick -= this.OnTabButtonClick;
        this.transportTabButton.onClick -= this.OnTabButtonClick;
        this.routeTabButton.onClick -= this.OnTabButtonClick;
        this.nameInput.onEndEdit.RemoveListener(this.OnNameInputSubmit);
    }

    public override void _OnOpen()
    {
        // Each button's data holds its tab's enum value as an int, which OnTabButtonClick casts
        // back.
        this.infoTabButton.data = (int)EUIControlPanelStationPanel.Info;
        this.settingTabButton.data = (int)EUIControlPanelStationPanel.Setting;
        this.transportTabButton.data = (int)EUIControlPanelStationPanel.Transport;
        this.routeTabButton.data = (int)EUIControlPanelStationPanel.Route;
        // The tab must be Info before OnStationIdChange runs, since RefreshStorageUIs opens
        // storage rows only on that tab; in the other order every row would stay closed.
        this.SetTabPanel(EUIControlPanelStationPanel.Info);
        this.OnStationIdChange();
    }

    public override void _OnClose()
    {
        // Closes every pooled row, including extra ones left over from a station with more slots.
        for (int i = 0; i < this.storageUIs.Length; i++)
        {
            this.storageUIs[i]._Close();
        }
        this.uiTransportPanel._Close();
        this.uiRouteViewPanel._Close();
        // Until a tab is set again, any RefreshStorageUIs call closes all rows.
        this.currentTabPanel = EUIControlPanelStationPanel.None;
    }

    public override void _OnUpdate()
    {
        // Skips the update when no station is set or the pool slot now holds a station with a
        // different id.
        if (this.station == null || this.station.id != this._stationId)
        {
            return;
        }
        // Shows idle over total, for example 3 idle of 10 drones as 3/10.
        this.droneCountText.text = this.station.idleDroneCount + "/" + this.station.totalDroneCount;
        this.shipCountText.text = this.station.idleShipCount + "/" + this.station.totalShipCount;
        this.warperCountText.text = this.station.warperCount.ToString();
        // The ship and warper groups appear only for stellar stations.
        this.shipGo.SetActive(this.station.isStellar);
        this.warperGo.SetActive(this.station.isStellar);
    }

    // The station of the planet (its id in the planet's transport) that the inspector shows.
    public void SetData(int planetId, int stationId)
    {
        this.gameData = GameMain.data;
        // Each lookup below is null-propagated, so a missing planet or factory leaves the later
        // references null instead of throwing.
        this.planet = this.gameData.galaxy.PlanetById(planetId);
        this.factory = this.planet?.factory;
        this.transport = this.factory?.transport;
        this.powerSystem = this.factory?.powerSystem;
        this.factorySystem = this.factory?.factorySystem;
        this.player = this.gameData.mainPlayer;
        this._stationId = stationId;
        // Accepts only ids from 1 up to stationCursor minus one; with stationCursor 5, ids 0 and 5
        // both give a null station, which OnStationIdChange handles by closing.
        this.station = (this.transport != null && stationId > 0 && stationId < this.transport.stationCursor) ? this.transport.stationPool[stationId] : null;
        // When inactive the UI is left alone, because _OnOpen calls OnStationIdChange itself.
        if (this.active)
        {
            this.OnStationIdChange();
        }
    }

    // The header and the storage slots follow the station.
    public void OnStationIdChange()
    {
        // With no station there is nothing to show, so the inspector closes before any storage is
        // read.
        if (this.station == null)
        {
            this._Close();
            return;
        }
        // The icon comes from the item proto of the station's entity; a proto that is not found
        // leaves the sprite null.
        ItemProto itemProto = LDB.items.Select(this.factory.entityPool[this.station.entityId].protoId);
        this.stationIconImage.sprite = itemProto?.iconSprite;
        this.event_lock = true;
        // A station without a name shows an empty field.
        this.nameInput.text = this.station.name ?? "";
        this.event_lock = false;
        // planet is non-null here, because a station is only found through
        // planet.factory.transport.
        this.planetNameText.text = this.planet.displayName;
        this.RefreshStorageUIs();
    }

    // One storage UI for each slot of the station, open while the info tab is shown.
    public void RefreshStorageUIs()
    {
        // Reads station without a check, so callers must make sure a station is set.
        int count = this.station.storage.Length;
        // Grows the pool to the slot count and never shrinks it; with 3 rows and a 5-slot station,
        // rows 3 and 4 are cloned, given their index and inspector, then created and initialized
        // in that order.
        if (this.storageUIs.Length < count)
        {
            int old = this.storageUIs.Length;
            System.Array.Resize(ref this.storageUIs, count);
            for (int i = old; i < count; i++)
            {
                this.storageUIs[i] = Object.Instantiate(this.storageUIPrefab, this.storageInfoRectTransform);
                this.storageUIs[i].masterInspector = this;
                this.storageUIs[i].index = i;
                this.storageUIs[i]._Create();
                this.storageUIs[i]._Init();
            }
        }
        // Walks the whole pool: rows under the slot count open only on the Info tab and every
        // other row closes; with 5 rows, a 3-slot station and the Info tab, rows 0 to 2 open and
        // rows 3 and 4 close.
        for (int i = 0; i < this.storageUIs.Length; i++)
        {
            if (i < count && this.currentTabPanel == EUIControlPanelStationPanel.Info)
            {
                // Station and factory are set before _Open and _Update so the row draws the
                // current station.
                this.storageUIs[i].station = this.station;
                this.storageUIs[i].factory = this.factory;
                this.storageUIs[i]._Open();
                this.storageUIs[i]._Update();
            }
            else
            {
                this.storageUIs[i]._Close();
            }
        }
    }

    public void OnTabButtonClick(int data)
    {
        this.SetTabPanel((EUIControlPanelStationPanel)data);
        // RefreshStorageUIs reads station.storage, so it is skipped when no station is set.
        if (this.station != null)
        {
            this.RefreshStorageUIs();
        }
    }

    // The tab's group shows, the others hide; the transport tab opens the transport map on the station.
    public void SetTabPanel(EUIControlPanelStationPanel panel)
    {
        this.currentTabPanel = panel;
        this.infoTabButton.highlighted = panel == EUIControlPanelStationPanel.Info;
        this.settingTabButton.highlighted = panel == EUIControlPanelStationPanel.Setting;
        this.transportTabButton.highlighted = panel == EUIControlPanelStationPanel.Transport;
        this.routeTabButton.highlighted = panel == EUIControlPanelStationPanel.Route;
        // Only the info and setting groups are toggled here; on the transport and route tabs both
        // are hidden and the sub-panels below take over.
        this.infoRectTransform.gameObject.SetActive(panel == EUIControlPanelStationPanel.Info);
        this.settingRectTransform.gameObject.SetActive(panel == EUIControlPanelStationPanel.Setting);
        // The transport panel is initialized and given its data each time its tab is chosen, and
        // closed on any other tab or when no station is set.
        if (panel == EUIControlPanelStationPanel.Transport && this.station != null)
        {
            this.uiTransportPanel._Init();
            this.uiTransportPanel.SetData(this.gameData, this.factory, this.station);
            this.uiTransportPanel._Open();
        }
        else
        {
            this.uiTransportPanel._Close();
        }
        // The route view is opened before it receives its data, the reverse of the transport panel
        // above.
        if (panel == EUIControlPanelStationPanel.Route && this.station != null)
        {
            this.uiRouteViewPanel._Open();
            this.uiRouteViewPanel.SetData(this.factory, this.station);
        }
        else
        {
            this.uiRouteViewPanel._Close();
        }
    }

    // A name typed in the header is the station's name.
    public void OnNameInputSubmit(string text)
    {
        // Ignores the edit while the field is being filled from the station or when no station is
        // set; otherwise the text is stored as typed, an empty string included.
        if (this.event_lock || this.station == null)
        {
            return;
        }
        this.station.name = text;
    }
}
