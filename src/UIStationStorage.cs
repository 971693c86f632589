/*
 * Displays one storage slot of a station. On each update it reads station.storage[index] and
 * writes the slot's count and max as text. The station window, the station and the slot index are
 * public fields set from outside this class. OnFactoryCreate only records a factory index, and no
 * member here reads it. The update writes only two of the many serialized controls and colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStationStorage : ManualBehaviour
{
    public UIStationWindow stationWindow;
    public StationComponent station;
    /// <summary>
    /// Slot position in station.storage. It must be within bounds before _OnUpdate runs, because
    /// the store is read at this index without a check.
    /// </summary>
    public int index;

    /// <summary>
    /// The factory index the entry was last told of by OnFactoryCreate.
    /// </summary>
    public int factoryIndex;

    /// <summary>
    /// Stores the argument as given, with no checks. A later call replaces the earlier index, and
    /// nothing else in the entry changes.
    /// </summary>
    public void OnFactoryCreate(int _factoryIndex)
    {
        factoryIndex = _factoryIndex;
    }

    // The entry shows what its storage slot of the station holds and its maximum.
    public override void _OnUpdate()
    {
        // The slot is fetched once and both texts take their values from it. station must be set
        // before the first update, or this line throws.
        StationStore store = this.station.storage[this.index];
        // The value is shown as its plain ToString text, with no units or extra formatting.
        // Because this is rewritten on every update, the display follows changes to the slot
        // without any other call.
        this.countValueText.text = store.count.ToString();
        this.maxValueText.text = store.max.ToString();
    }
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
    public GameObject[] emptyRelatedGos;
    [SerializeField]
    public Image[] itemIncs;
    [Header("Colors & Settings")]
    [SerializeField]
    public Color supplyColor;
    [SerializeField]
    public Color demandColor;
    [SerializeField]
    public Color noneSpColor;
    [SerializeField]
    public Color noneItemColor;
    [SerializeField]
    public Color orderInColor;
    [SerializeField]
    public Color orderOutColor;
    [SerializeField]
    public Color orderInTextColor;
    [SerializeField]
    public Color orderOutTextColor;
    [SerializeField]
    public Color orderNoneTextColor;
    public bool pointerInIcon;
    public bool poppedRemote;
    public bool insplit;
}
