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

    public const int maxCumulativeTick = 360;
    public const int recordingIntervalTick = 12;
    public const int kRecordingArrayLength = 30;

    public long cumulativeTick;

    public long effectiveTick;

    public int[] realtimeCountArr;

    public int storageCountTemp;

    public int recordingCursor;

    public double speedResult;

    public bool isRecording;

    public bool pointerInIcon;

    public bool poppedRemote;

    public bool insplit;
}
