/*
 * Shows one storage slot of a station, chosen by station and index, which are read here but
 * assigned elsewhere. Each _OnUpdate reads that slot and fills in the icon, the count, order and
 * maximum texts, two fill bars, and the local and remote logic labels. LogicColor and LogicText
 * map the logic value to the inspector's colors and text. _OnOpen resets the recording fields.
 * _OnClose drops the station, so updates stop at their first check until a station is set again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelStationStorage : ManualBehaviour
{
    [SerializeField]
    public UIControlPanelStationInspector masterInspector;

    [SerializeField]
    public UIButton selectItemButton;

    [SerializeField]
    public UIButton itemButton;

    [SerializeField]
    public UIButton takeBackButton;

    [SerializeField]
    public UIButton keepModeButton;

    [SerializeField]
    public Image itemImage;

    [SerializeField]
    public Text countValueText;

    [SerializeField]
    public Text orderLabelText;

    [SerializeField]
    public Text orderValueText;

    [SerializeField]
    public Text maxValueText;

    [SerializeField]
    public Image countBar;

    [SerializeField]
    public Image orderBar;

    [SerializeField]
    public Slider maxSlider;

    [SerializeField]
    public Text emptyTip;

    [SerializeField]
    public Button localSdButton;

    [SerializeField]
    public Button remoteSdButton;

    [SerializeField]
    public Image localSdImage;

    [SerializeField]
    public Image remoteSdImage;

    [SerializeField]
    public Text localSdText;

    [SerializeField]
    public Text remoteSdText;

    [SerializeField]
    public RectTransform popupBoxRect;

    [SerializeField]
    public RectTransform collectionPopupRect;

    [SerializeField]
    public Button optionButton0;

    [SerializeField]
    public Button optionButton1;

    [SerializeField]
    public Button optionButton2;

    [SerializeField]
    public Image optionImage0;

    [SerializeField]
    public Image optionImage1;

    [SerializeField]
    public Image optionImage2;

    [SerializeField]
    public Text optionText0;

    [SerializeField]
    public Text optionText1;

    [SerializeField]
    public Text optionText2;

    [SerializeField]
    public Text speedText;

    [SerializeField]
    public Image leftBar;

    [SerializeField]
    public GameObject[] itemRelatedGos;

    [SerializeField]
    public Image[] itemIncs;

    [SerializeField]
    public UIButton realtimeCountButton;

    [SerializeField]
    public RectTransform realtimeCountLable;

    [SerializeField]
    public Text realtimeCountText;

    public StationComponent station;

    public int index;

    public PlanetFactory factory;

    /// <summary>
    /// 30 × 12 = 360, so the array length times the interval equals this value.
    /// </summary>
    public const int maxCumulativeTick = 360;
    public const int recordingIntervalTick = 12;
    public const int kRecordingArrayLength = 30;

    public long cumulativeTick;

    public long effectiveTick;

    /// <summary>
    /// Reallocated at length 30, all zero, on each open.
    /// </summary>
    public int[] realtimeCountArr;

    public int storageCountTemp;

    public int recordingCursor;

    public double speedResult;

    public bool isRecording;

    public bool pointerInIcon;

    public bool poppedRemote;

    public bool insplit;

    public override void _OnOpen()
    {
        this.isRecording = false;
        // A new array on each open discards samples from an earlier session.
        this.realtimeCountArr = new int[kRecordingArrayLength];
        this.recordingCursor = 0;
        this.cumulativeTick = 0L;
        this.effectiveTick = 0L;
    }

    public override void _OnClose()
    {
        // With station null, _OnUpdate returns at its first check.
        this.station = null;
        this.factory = null;
    }

    // The slot's item, its count against its maximum, the orders under way and its local and remote logic.
    public override void _OnUpdate()
    {
        // Skips the update when no station is set or index lies past the storage slots.
        if (this.station == null || this.index >= this.station.storage.Length)
        {
            return;
        }
        StationStore store = this.station.storage[this.index];
        // An item id above 0 means the slot holds an item.
        bool hasItem = store.itemId > 0;
        // For an empty slot itemProto stays null, so the sprite set below is null.
        ItemProto itemProto = hasItem ? LDB.items.Select(store.itemId) : null;
        for (int i = 0; i < this.itemRelatedGos.Length; i++)
        {
            this.itemRelatedGos[i].SetActive(hasItem);
        }
        this.emptyTip.gameObject.SetActive(!hasItem);
        this.itemImage.sprite = itemProto?.iconSprite;
        this.itemImage.gameObject.SetActive(hasItem);
        // An empty slot blanks the texts and bars and returns before the logic colors and labels
        // are touched.
        if (!hasItem)
        {
            this.countValueText.text = "";
            this.orderValueText.text = "";
            this.maxValueText.text = "";
            this.countBar.fillAmount = 0f;
            this.orderBar.fillAmount = 0f;
            return;
        }
        // A max of 0 or below becomes 1 to keep the bar division defined. For example, count 50
        // with max 0 gives 50 / 1, which clamps to a full bar.
        int max = (store.max > 0) ? store.max : 1;
        this.countValueText.text = store.count.ToString();
        // Positive totals get a "+" and negative ones keep their own minus. For example, 20 shows
        // "+20", -5 shows "-5" and 0 shows "0".
        this.orderValueText.text = (store.totalOrdered > 0 ? "+" : "") + store.totalOrdered;
        this.orderValueText.color = (store.totalOrdered > 0) ? this.masterInspector.storageOrderInTextColor : (store.totalOrdered < 0 ? this.masterInspector.storageOrderOutTextColor : this.masterInspector.storageOrderNoneTextColor);
        this.maxValueText.text = store.max.ToString();
        this.countBar.fillAmount = Mathf.Clamp01((float)store.count / max);
        // Shows the count once pending orders settle. For example, count 400, ordered 200 and max
        // 1000 give 0.6; ordered -500 gives -0.1, clamped to 0.
        this.orderBar.fillAmount = Mathf.Clamp01((float)(store.count + store.totalOrdered) / max);
        this.localSdImage.color = this.LogicColor(store.localLogic);
        this.remoteSdImage.color = this.LogicColor(store.remoteLogic);
        this.localSdText.text = this.LogicText(store.localLogic);
        this.remoteSdText.text = this.LogicText(store.remoteLogic);
        // The remote logic button appears only on interstellar stations.
        this.remoteSdButton.gameObject.SetActive(this.station.isStellar);
    }

    public Color LogicColor(ELogisticStorage logic)
    {
        // Any value other than Supply or Demand gets the none color.
        return logic == ELogisticStorage.Supply ? this.masterInspector.storageSupplyColor : (logic == ELogisticStorage.Demand ? this.masterInspector.storageDemandColor : this.masterInspector.storageNoneSpColor);
    }

    public string LogicText(ELogisticStorage logic)
    {
        // The first key is used for Supply and the second for Demand, both passed through
        // Translate; any other value shows a dash.
        return logic == ELogisticStorage.Supply ? "供应".Translate() : (logic == ELogisticStorage.Demand ? "需求".Translate() : "-");
    }
}
