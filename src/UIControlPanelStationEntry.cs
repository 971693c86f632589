/*
 * Shows one logistics station row. OnSetTarget fills the fixed parts (name, id and power widgets)
 * once per target. UpdateItems refreshes drone, ship and warper counts, five storage slots and
 * discharge power. UpdateItems does work only on one game tick in fifteen, chosen by the station
 * index, and only when trans.stationSearchMapping holds a gray-flagged result for the station
 * entity. Power values come from a RawValueConstantSurplusNetwork component kept on powerText's
 * parent, created on demand and bound to the station's power network. station and factory must
 * both be set before OnSetTarget, and isLocal decides which groups appear.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelStationEntry : UIControlPanelObjectEntry
{
    /// <summary>
    /// Station shown; together with factory it must be non-null for isTargetDataValid to hold.
    /// </summary>
    public StationComponent station;
    public PlanetFactory factory;
    public int id;

    [SerializeField]
    public Image stationIcon;

    [SerializeField]
    public UIButton stationIconButton;

    [Header("Info Group")]
    [SerializeField]
    public Text stationNameText;

    [SerializeField]
    public Text stationIdText;

    [SerializeField]
    public RectTransform stationIdRectTransform;

    [Header("Item group")]
    [SerializeField]
    public UIControlPanelStorageItem storageItem0;

    [SerializeField]
    public UIControlPanelStorageItem storageItem1;

    [SerializeField]
    public UIControlPanelStorageItem storageItem2;

    [SerializeField]
    public UIControlPanelStorageItem storageItem3;

    [SerializeField]
    public UIControlPanelStorageItem storageItem4;

    [Header("Delivery group")]
    [SerializeField]
    public UIButton droneIconButton;

    [SerializeField]
    public Image droneIconImage;

    [SerializeField]
    public Text droneCountText;

    [SerializeField]
    public UIButton shipIconButton;

    [SerializeField]
    public Image shipIconImage;

    [SerializeField]
    public Text shipCountText;

    [SerializeField]
    public UIButton warperIconButton;

    [SerializeField]
    public Image warperIconImage;

    [SerializeField]
    public Text warperCountText;

    [SerializeField]
    public GameObject droneGroupGo;

    [SerializeField]
    public GameObject shipGroupGo;

    [SerializeField]
    public GameObject warperGroupGo;

    [SerializeField]
    public GameObject powerGroupGo;

    [SerializeField]
    public Image fillNecessaryImage;

    [SerializeField]
    public UIButton fillNecessaryButton;

    [SerializeField]
    public UIButton viewToTargetButton;

    [SerializeField]
    public CanvasGroup powerGroup;

    [SerializeField]
    public Image powerSignImage;

    [SerializeField]
    public Image powerCircleBg;

    [SerializeField]
    public Image powerCircleFg;

    [SerializeField]
    public Image powerRoundFg;

    [SerializeField]
    public Text powerText;

    [SerializeField]
    public Text maxChargePowerValue;

    public StringBuilder powerServedSB;

    public StringBuilder sbw;

    public StringBuilder sbw2;

    /// <summary>
    /// Reused on each refresh so the count text is built without a new builder each time;
    /// _OnDestroy drops these references.
    /// </summary>
    public StringBuilder droneCountSB = new StringBuilder();

    public StringBuilder shipCountSB = new StringBuilder();

    /// <summary>
    /// Width passed to SetKeepWidthText for the station name in OnSetTarget.
    /// </summary>
    public float stationNameTextWidthLimit = 170f;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        // A right-click on the station icon and a normal click on the view button share one
        // handler.
        stationIconButton.onRightClick += OnViewToTargetButtonClick;
        viewToTargetButton.onClick += OnViewToTargetButtonClick;
        fillNecessaryButton.onClick += OnFillNecessaryButtonClick;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
        sbw = null;
        sbw2 = null;
        droneCountSB = null;
        shipCountSB = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnSetTarget()
    {
        var isLocal = this.isLocal;
        // The fill and view buttons are usable only for a station on the planet the player is on.
        fillNecessaryButton.button.interactable = (viewToTargetButton.button.interactable = isLocal);
        stationNameText.SetKeepWidthText(stationNameTextWidthLimit, station.name);
        if (maxChargePowerValue != null)
        {
            // Starts at 0W; UpdateItems later replaces it with the discharge power formatted as
            // F2.
            maxChargePowerValue.text = "0W";
        }

        stationIdText.text = station.gid.ToString();
        // The rect takes the id text's preferred width so it fits the number, while keeping its
        // current height.
        stationIdRectTransform.sizeDelta = new Vector2(stationIdText.preferredWidth, stationIdRectTransform.sizeDelta.y);
        if (isLocal)
        {
            powerGroupGo.SetActive(value: true);
            // Reuses the component if present, else adds one. It is then bound to the galactic
            // transport, the power network at index station.pcId and the planet id.
            var surplusNetworkV = powerText.transform.parent.gameObject.GetComponent<RawValueConstantSurplusNetwork>();
            if(powerText.transform.parent.gameObject.GetComponent<RawValueConstantSurplusNetwork>() == null)
            {
                surplusNetworkV= powerText.transform.parent.gameObject.AddComponent<RawValueConstantSurplusNetwork>();
            }
            surplusNetworkV.SetUp(factory.galacticTransport, factory.powerSystem.netPool[station.pcId],factory.planetId);

            // Power widgets start in a neutral state: the sign is dimmed to alpha 0.3 and then
            // hidden, the status text is a grey translated string, and both fill images are at
            // zero.
            var icon = powerSignImage;
            var signColor = Color.white;
            signColor.a = 0.3f;
            icon.color = signColor;
            var iconPlhd = powerSignImage;
            var enabled = false;
            iconPlhd.enabled = enabled;
            powerText.text = "正在建造".Translate();
            powerText.color = new Color(0.58f, 0.58f, 0.58f);
            powerCircleFg.type = Image.Type.Simple;
            powerCircleFg.fillOrigin = 2;
            powerCircleFg.fillClockwise = false;
            powerCircleFg.fillAmount = 0f;
            powerRoundFg.type = Image.Type.Simple;
            powerRoundFg.fillOrigin = 2;
            powerRoundFg.fillClockwise = true;
            powerRoundFg.fillAmount = 0f;
            // UpdateItems may return at once when the tick does not match, so counts can lag until
            // the station's next tick.
            UpdateItems();
            return;
        }

        // Remote stations get counts but no power group.
        UpdateItems();
        powerGroupGo.SetActive(value: false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnUnsetTarget()
    {
        Clear();
    }

    public override bool isTargetDataValid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (station == null)
            {
                return false;
            }

            if (factory == null)
            {
                return false;
            }

            return true;
        }
    }

    public bool isLocal
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // With no current planet the right side is null, and the comparison is false.
            return station.planetId == GameMain.localPlanet?.id;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateItems()
    {
        // Throttle: a station index of 37 gives 37 % 15 = 7, so this runs on ticks 7, 22, 37 and
        // so on, spreading stations across the fifteen-tick cycle.
        var stationIndex = factory.entityPool[station.entityId].stationId;
        if (GameMain.gameTick % 15 != stationIndex % 15)
        {
            return;
        }

        // Without a mapping entry, or when the entry is not gray, nothing is refreshed.
        if (this.trans.stationSearchMapping.TryGetValue(station.entityId, out var result))
        {
            if (result.isGray)
            {
                UIButton.Sound sound = stationIconButton.sound;
                // Local stations use near-white 247. Remote ones use pure white when the icon
                // button sound is Click, and otherwise a colour with blue reduced to 142.
                var textColor = ((!isLocal) ? ((sound == UIButton.Sound.Click) ? new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue) : new Color32(byte.MaxValue, byte.MaxValue, 142, byte.MaxValue)) : new Color32(247, 247, 247, byte.MaxValue));
                HighStats.SearchResult searchResult = result;
                // The name is the translated label followed by the station gid, which replaces the
                // name written in OnSetTarget.
                var stationName = "星际组装厂".Translate() + " " + station.gid;
                stationNameText.text = stationName;
                stationNameText.color = textColor;
                var droneMaterial = UIControlPanelStationEntryItemClass.droneIconSketch?.iconMat;
                var iconColor = ((!isLocal) ? new Color(0.55f, 0.55f, 0.55f) : new Color(1f, 1f, 1f));
                Image image;
                Color otherColor;
                Color imageColor;
                // Material and colour are assigned only when the material differs. So iconColor
                // (grey 0.55 for remote) reaches all three icons on the first refresh or after a
                // material change, not on every refresh.
                if (droneIconImage.material != droneMaterial)
                {
                    image = droneIconImage;
                    image.material = droneMaterial;
                    otherColor = (shipIconImage.color = iconColor);
                    imageColor = (warperIconImage.color = otherColor);
                    image.color = imageColor;
                }

                // The text reads idle/working/total; for example 4 idle, 6 working and 10 total
                // gives 4/6/10. The same string also labels the button.
                droneCountSB.Clear();
                droneCountSB.Append(station.idleDroneCount);
                droneCountSB.Append("/");
                droneCountSB.Append(station.workDroneCount);
                droneCountSB.Append("/");
                droneCountSB.Append(station.totalDroneCount);
                var droneFaceBlock = this.trans.iconSet.GetFaceBlock(EMethodType.galacticTransport);
                var droneText = droneCountSB.ToString();
                droneCountText.text = droneText;
                droneCountText.color = textColor;
                droneIconButton.SetButtonState(searchResult, droneFaceBlock);
                droneIconButton.buttonText = droneText;
                var shipMaterial = UIControlPanelStationEntryItemClass.shipIconSketch?.iconMat;
                if (shipIconImage.material != shipMaterial)
                {
                    image = shipIconImage;
                    image.material = shipMaterial;
                    otherColor = (warperIconImage.color = iconColor);
                    imageColor = (droneIconImage.color = otherColor);
                    image.color = imageColor;
                }

                // Same idle/working/total layout as the drone count, using the ship counters.
                shipCountSB.Clear();
                shipCountSB.Append(station.idleShipCount);
                shipCountSB.Append("/");
                shipCountSB.Append(station.workShipCount);
                shipCountSB.Append("/");
                shipCountSB.Append(station.totalShipCount);
                var shipFaceBlock = this.trans.iconSet.GetFaceBlock(EMethodType.interplaneteTransport);
                var shipText = shipCountSB.ToString();
                shipCountText.text = shipText;
                shipCountText.color = textColor;
                shipIconButton.SetButtonState(searchResult, shipFaceBlock);
                shipIconButton.buttonText = shipText;
                var warperMaterial = UIControlPanelStationEntryItemClass.warperIconSketch?.iconMat;
                if (warperIconImage.material != warperMaterial)
                {
                    image = warperIconImage;
                    image.material = warperMaterial;
                    otherColor = (droneIconImage.color = iconColor);
                    imageColor = (shipIconImage.color = otherColor);
                    image.color = imageColor;
                }

                warperCountText.text = station.warperCount.ToString();
                // The colour is indexed by the search result level into trans.starTypeColor, so
                // the level must fall within that array.
                warperCountText.color = this.trans.starTypeColor[result.level];
                var warperFaceBlock = this.trans.iconSet.GetFaceBlock(EMethodType.interstellarTransport);
                warperIconButton.SetButtonState(searchResult, warperFaceBlock);
                warperIconButton.buttonText = station.warperCount.ToString();
                // Any stored warpers enable the icon and unlock the button, but the delivery
                // groups show only when some warpers are idle or working.
                var hasWarpers = station.warperCount > 0;
                var hasActiveWarpers = station.idleWarperCount + station.workWarperCount > 0;
                var icon = warperIconImage;
                var meshFaceIndex = warperFaceBlock;
                var isEnabled = hasWarpers;
                icon.SetState(meshFaceIndex, isEnabled);
                warperIconButton.SetUnlock(hasWarpers);
                SetDeliveryVisible(hasActiveWarpers);
                // Indices 0 to 4 map to the five storage fields, and each slot reads station data
                // at its own index. An unassigned field is skipped.
                for (var i = 0; i < 5; i++)
                {
                    var storageItem = i switch
                    {
                        0 => storageItem0,
                        1 => storageItem1,
                        2 => storageItem2,
                        3 => storageItem3,
                        4 => storageItem4,
                        _ => null,
                    };
                    storageItem?.RefreshData(station, i);
                }

                fillNecessaryImage.enabled = station.needs == null || station.needs.Length == 0;
                fillNecessaryImage.enabled = !station.isStellar || station[0].count < station[0].max;
                // Without the power text's parent or the value label there is nothing to show, so
                // the refresh ends here.
                if (powerText == null || powerText.transform.parent == null || maxChargePowerValue == null) return;
                var surplusNetworkV = powerText.transform.parent.gameObject.GetComponent<RawValueConstantSurplusNetwork>();
                // Created and bound here when OnSetTarget did not add one, for example for a
                // remote station.
                if(surplusNetworkV == null)
                {

                    surplusNetworkV= powerText.transform.parent.gameObject.AddComponent<RawValueConstantSurplusNetwork>();
                    surplusNetworkV.SetUp(factory.galacticTransport, factory.powerSystem.netPool[station.pcId],factory.planetId);

                }
                // The text is replaced only when the F2 string changes; for example, 1234.5
                // becomes 1234.50.
                if(surplusNetworkV.dischargePower.ToString("F2") != maxChargePowerValue.text) {
                    maxChargePowerValue.text = surplusNetworkV.dischargePower.ToString("F2");

                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDeliveryVisible(bool state)
    {
        // Drone and ship groups change only for a local station, while the warper group always
        // follows state.
        if (isLocal) {
            droneGroupGo.SetActive(state);
            shipGroupGo.SetActive(state);
        }
        warperGroupGo.SetActive(state);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnFillNecessaryButtonClick(int obj)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnViewToTargetButtonClick(int obj)
    {
        // The window's station inspector opens on the row's station.
        masterWindow.OpenStationInspector(station.planetId, station.id);
    }
}
