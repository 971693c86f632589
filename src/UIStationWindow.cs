/*
 * Shows one station of the local planet's transport, chosen by _stationId, with one storage
 * sub-panel for each storage slot of that station. _OnOpen caches the local factory with its
 * transport, power and factory systems and the main player. It then grows storageUIs to cover the
 * station's storage and binds each entry to this window, the station and its slot index before
 * opening it. Each update rewrites the title and the name field from the station. Edits to the
 * name go back to the station through the end-edit listener registered in _OnRegEvent. _stationId
 * must be set before opening, because _OnOpen, _OnUpdate and the name handler all index
 * stationPool with it.
 */
#pragma warning disable CS0612, CS0618, CS0649, IDE1006, SwitchStatementMissingSomeEnumCasesNoDefault, InconsistentSwitchFallthrough

using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIStationWindow : ManualBehaviour
{
	// The translator of the window's texts, which the tutorial tips override.
	[SerializeField]
	public Translator translator;

	// The group of the star-wide (interstellar) settings.
	[SerializeField]
	public RectTransform starInfoGroup;

	[SerializeField]
	public RectTransform windowTrans;

	[SerializeField]
	public UIGenericMenuButton menuButton;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public InputField nameInput;

	[SerializeField]
	public Text namePlaceHolder;

	[SerializeField]
	public RectTransform powerGroupRect;

	[SerializeField]
	public Image powerIcon;

	[SerializeField]
	public Text powerText;

	[SerializeField]
	public Text stateText;

	[SerializeField]
	public Text energyText;

	[SerializeField]
	public Image energyBar;

	[SerializeField]
	public UIButton droneIconButton;

	[SerializeField]
	public Image droneIconImage;

	[SerializeField]
	public Text droneCountText;

	[SerializeField]
	public UIButton droneAutoReplenishButton;

	[SerializeField]
	public UIButton shipIconButton;

	[SerializeField]
	public Image shipIconImage;

	[SerializeField]
	public Text shipCountText;

	[SerializeField]
	public UIButton shipAutoReplenishButton;

	[SerializeField]
	public UIButton warperIconButton;

	[SerializeField]
	public Image warperIconImage;

	[SerializeField]
	public Text warperCountText;

	[SerializeField]
	public GameObject panelDown;

	[SerializeField]
	public RectTransform panelDownTrans;

	[SerializeField]
	public UIVeinCollectorPanel veinCollectorPanel;

	[SerializeField]
	public GameObject droneBox;

	[SerializeField]
	public GameObject shipBox;

	[SerializeField]
	public GameObject warperBox;

	[SerializeField]
	public GameObject powerStateObj;

	[SerializeField]
	public UIStationStorage storageUIPrefab;

	/// <summary>
	/// One storage sub-panel per slot. _OnOpen grows this array but does not shrink it, so after a
	/// station with 5 slots and then one with 3 it still holds 5 entries.
	/// </summary>
	public UIStationStorage[] storageUIs;

	[SerializeField]
	public UIButton stationSettingTabBtn;

	[SerializeField]
	public UIButton prioritySettingTabBtn;

	[SerializeField]
	public UIButton orbitCollecterControlPanelBtn;

	[SerializeField]
	public UIButton controlPanelBtn;

	[SerializeField]
	public RectTransform controlPanelBtnRt;

	/// <summary>
	/// Sliders, checkboxes and their value texts for the station's settings, grouped under
	/// configGroup.
	/// </summary>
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

	/// <summary>
	/// Priority and route-matching controls and their matched-count texts.
	/// </summary>
	[Header("Priority UIs")]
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

	[Header("Route Panel")]
	[SerializeField]
	public UIStationRoutePanel uiRoutePanel;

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

	/// <summary>
	/// Index into transport.stationPool. _OnOpen, _OnUpdate and OnNameInputEndEdit all read it, so
	/// it must be valid before the window opens.
	/// </summary>
	public int _stationId;

	public int tabIndex;

	public PlanetFactory factory;

	public PlanetTransport transport;

	public PowerSystem powerSystem;

	public FactorySystem factorySystem;

	public Player player;

	public long workEnergyPrefab;

	public StringBuilder powerServedSB;

	public StringBuilder powerAccumulatedSB;

	public HashSet<int> tmp_astro_hash;

	public int groupCount;

	public int s2sCount;

	public bool event_lock;

	// The window works on the local factory's transport; it has an entry for each storage slot of the station.
	public override void _OnOpen()
	{
		// These references are cached once per open. The update and name handlers then reuse
		// transport, so they act on the planet that was local when the window opened.
		this.factory = GameMain.data.localPlanet.factory;
		this.transport = this.factory.transport;
		this.powerSystem = this.factory.powerSystem;
		this.factorySystem = this.factory.factorySystem;
		this.player = GameMain.data.mainPlayer;
		StationComponent station = this.transport.stationPool[this._stationId];
		int count = this.storageUIs.Length;
		// Array.Resize keeps the existing entries and appends nulls at the end, so the loop below
		// only fills indices from the old length on. For example, 4 entries and a station with 6
		// slots give a length of 6, and only slots 4 and 5 are instantiated.
		System.Array.Resize(ref this.storageUIs, System.Math.Max(count, station.storage.Length));
		for (int i = count; i < this.storageUIs.Length; i++)
		{
			// New entries are parented under panelDownTrans, so they appear in the lower panel.
			this.storageUIs[i] = Object.Instantiate<UIStationStorage>(this.storageUIPrefab, this.panelDownTrans);
		}
		// Only the first storage.Length entries are bound and opened. Entries left over from a
		// station with more slots keep their old binding and are not reopened.
		for (int i = 0; i < station.storage.Length; i++)
		{
			// The window, station and slot index are assigned before _Open is called, so the entry
			// already knows which slot it shows when it opens.
			this.storageUIs[i].stationWindow = this;
			this.storageUIs[i].station = station;
			this.storageUIs[i].index = i;
			this.storageUIs[i]._Open();
		}
	}

	public override void _OnClose()
	{
		// Closes every entry in the array, including any beyond the current station's storage
		// count that were not opened this time.
		for (int i = 0; i < this.storageUIs.Length; i++)
		{
			this.storageUIs[i]._Close();
		}
	}

	// The name typed into the name field is the station's.
	public override void _OnRegEvent()
	{
		// _OnUnregEvent removes the same method group, which detaches this exact handler, so
		// registering and unregistering stay paired.
		this.nameInput.onEndEdit.AddListener(this.OnNameInputEndEdit);
	}

	public override void _OnUnregEvent()
	{
		this.nameInput.onEndEdit.RemoveListener(this.OnNameInputEndEdit);
	}

	public void OnNameInputEndEdit(string text)
	{
		// The text is stored as given, with no trimming or check, so an empty string is saved as
		// the name too.
		this.transport.stationPool[this._stationId].name = text;
	}

	// It shows the station's building by name and the name the player gave it.
	public override void _OnUpdate()
	{
		StationComponent station = this.transport.stationPool[this._stationId];
		// The title is the name of the item proto whose id equals the protoId of the station's
		// entity in the factory's entityPool.
		this.titleText.text = LDB.items.Select(this.factory.entityPool[station.entityId].protoId).name;
		// The field is refreshed from the stored name on each update, so the station holds the
		// authoritative name. Typed text only reaches it through OnNameInputEndEdit.
		this.nameInput.text = station.name;
	}
}
