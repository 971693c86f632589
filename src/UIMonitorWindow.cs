/*
 * Shows one cargo monitor of the local planet's factory. _OnOpen caches the factory, its cargo
 * traffic and the main player. Each _OnUpdate reads the monitor at _monitorId from the cargo
 * traffic's monitor pool and writes its period and target cargo amount into the window's controls.
 * _OnOpen must come first, because the update dereferences cargoTraffic. The class also holds
 * serialized references and constants for power display, flow chart, settings, warning, tag and
 * spawn sections, but this file only writes the period text and the cargo flow input field.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

[SuppressMessage("Performance", "CA1822:将成员标记为 static", Justification = "<挂起>")]
public class UIMonitorWindow : ManualBehaviour
{
    // The translator of the window's texts, which the tutorial tips override.
    [SerializeField]
    public Translator translator;

    //外部对接
    [SerializeField]
    public UISpeakerPanel speakerPanel;

    public const float kIncludeSpeakerHeight = 617;
    public const float kExcludeSpeakerLengthHeight = 591;
    public const float kExcludeSpeakerHeight = 472;

    //引用赋值部分
    [SerializeField]
    public RectTransform monitorWindowRect;
    [SerializeField]
    public UIGenericMenuButton menuButton;

    //电量展示部分
    [Header("Power")]
    [SerializeField]
    public Image powerIconImage;
    [SerializeField]
    public Text powerText;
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
    public Color idleColor;

    //流量统计图表部分
    [Header("Cargo Flow Statistics Image")]
    [SerializeField]
    public RawImage cargoFlowImage;
    [SerializeField]
    public Text cargoFlowImageMaxText;
    [SerializeField]
    public Text cargoFlowImageNumText;
    [SerializeField]
    public Text cargoFlowImageText;
    [SerializeField]
    public Material cargoFlowMat;

    //逻辑实现部分

    public long updateTimestamp;
    public ComputeBuffer cargoBytesBuffer;
    public ComputeBuffer periodCargoBytesBuffer;

    public int[] cargoBytesArray;
    //更新参数
    public const int kPeriodCargoFlowRatio = 120;
    public const int kPeriodMaxSecond = 60;
    //1分钟 每0.5秒采样1次 共120次

    //监控器设定部分
    [Header("Monitor Setting")]
    [SerializeField]
    public Slider periodSlider;
    public RectTransform periodSliderRect;
    [SerializeField]
    public Text periodText;
    [SerializeField]
    public RectTransform periodSliderValueRect;

    [SerializeField]
    public Slider cargoFlowSlider;
    [SerializeField]
    public InputField cargoFlowInputField;
    [SerializeField]
    public GameObject cargoFlowInputFieldErrorTips;
    [SerializeField]
    public RectTransform cargoFlowSliderValueRect;

    public const int kSliderEnUSPosX = -33;
    public const int kSliderZhCNPosX = -19;

    [SerializeField]
    public UIComboBox operatorCombo;

    [SerializeField]
    public UIButton passColorBtn;
    [SerializeField]
    public UIButton failColorBtn;
    [SerializeField]
    public Image passColorImage;
    [SerializeField]
    public Image failColorImage;
    public RectTransform passColorRect;
    public RectTransform failColorRect;

    //警报设定部分
    [Header("Warning Setting")]
    [SerializeField]
    public UIComboBox speakerWarningCombo;
    [SerializeField]
    public UIComboBox systemWarningCombo;
    [SerializeField]
    public UIButton cargoFilterButton;
    [SerializeField]
    public Image cargoFilterImage;

    public Sprite cargoFilterNotSelectedSprite;

    //tag部分
    [SerializeField]
    public GameObject iconTagGo;
    [SerializeField]
    public UIButton iconTagButton;
    [SerializeField]
    public Image iconTagImage;

    public Sprite tagNotSelectedSprite;

    //生成器设定部分
    [Header("Spawn Setting")]
    [SerializeField]
    public GameObject spawnGroup;
    [SerializeField]
    public UIToggle spawnToggle;
    [SerializeField]
    public UISwitch spawnSwitch;
    [SerializeField]
    public Text spawnText;

    [SerializeField]
    public Color GenTextColor;
    [SerializeField]
    public Color RemoveTextColor;

    //逻辑实现部分
    public PlanetFactory factory;
    public CargoTraffic cargoTraffic;
    public Player player;

    public StringBuilder powerServedSB;

    /// <summary>
    /// Index into cargoTraffic.monitorPool. It must be valid for the factory cached in _OnOpen,
    /// since the update indexes the pool with it unchecked.
    /// </summary>
    public int _monitorId;

    public bool event_lock;

    // The window works on the local factory's cargo traffic.
    public override void _OnOpen()
    {
        // Assumes a local planet exists when the window opens. The references are kept until the
        // next open, so they describe the planet that was local then.
        this.factory = GameMain.data.localPlanet.factory;
        this.cargoTraffic = this.factory.cargoTraffic;
        this.player = GameMain.data.mainPlayer;
    }

    // It shows the monitor's period in seconds and the cargo flow it is set to.
    public override void _OnUpdate()
    {
        // The monitor is fetched again on every update, so changes to its period or target show up
        // on the next frame.
        MonitorComponent monitor = this.cargoTraffic.monitorPool[this._monitorId];
        // Converts ticks to whole seconds by integer division, which drops any remainder. For
        // example, 3600 ticks shows "60" and 90 ticks shows "1".
        this.periodText.text = (monitor.periodTickCount / 60).ToString();
        // The stored target is written into the input field on every update. The field therefore
        // shows the monitor's current value each frame, not only when the window opens.
        this.cargoFlowInputField.text = monitor.targetCargoBytes.ToString();
    }
}
