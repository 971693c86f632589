/*
 * Shows one miner of the local planet's factory. _OnOpen caches the factory, its factory and power
 * systems, and the main player. Each _OnUpdate then reads the miner at _minerId from the factory
 * system's miner pool and writes three texts from it. _OnOpen has to run before any update,
 * because the update dereferences the cached factorySystem and factory. _minerId has to be set to
 * an index in that pool before the first update.
 */
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

[SuppressMessage("Performance", "CA1822:将成员标记为 static", Justification = "<挂起>")]
public class UIMinerWindow : ManualBehaviour
{
    #region 外部对接
    //引用赋值部分
    [SerializeField]
    public RectTransform windowTrans;
    [SerializeField]
    public UIGenericMenuButton menuButton;
    [SerializeField]
    public GameObject menuButtonGroupGo;
    [SerializeField]
    public GameObject closeButtonGroupGo;
    [SerializeField]
    public Text titleText;

    [SerializeField]
    public Image powerIcon;
    [SerializeField]
    public Text powerText;

    [SerializeField]
    public Text stateText;
    [SerializeField]
    public Text coverText;

    [SerializeField]
    public UIButton alarmSwitchButton;
    [SerializeField]
    public Text alarmSwitchText;

    [SerializeField]
    public Image productIcon;
    [SerializeField]
    public Image progressCircle;
    [SerializeField]
    public Text productCountText;
    [SerializeField]
    public UIButton productIconButton;
    [SerializeField]
    public RectTransform speedGroup;
    [SerializeField]
    public Image[] speedArrows;
    [SerializeField]
    public Text speedText;

    [SerializeField]
    public RectTransform veinGroup;
    [SerializeField]
    public Image veinIcon;
    [SerializeField]
    public Text veinAmountText;
    [SerializeField]
    public Text veinEstText;

    [SerializeField]
    public UIStorageGrid playerInventory;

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
    public Color idleColor;
    [SerializeField]
    public Color workNormalColor;
    [SerializeField]
    public Color workStoppedColor;
    [SerializeField]
    public Color marqueeOnColor;
    [SerializeField]
    public Color marqueeOffColor;

    //逻辑实现部分
    public int _minerId;
    public PlanetFactory factory;
    public FactorySystem factorySystem;
    public PowerSystem powerSystem;
    public Player player;

    public StringBuilder veinAmountSB;
    public StringBuilder powerServedSB;

    #endregion

    // The window works on the local factory's miners.
    public override void _OnOpen()
    {
        // Requires a local planet when the window opens. The factory and systems are read once
        // here and not refreshed, so they stay tied to whichever planet was local at open time.
        this.factory = GameMain.data.localPlanet.factory;
        this.factorySystem = this.factory.factorySystem;
        this.powerSystem = this.factory.powerSystem;
        this.player = GameMain.data.mainPlayer;
    }

    // It shows the miner's building by name, the amount left in the veins it covers and the products it holds.
    public override void _OnUpdate()
    {
        // Read again on every update, so the texts follow the miner's current vein total and
        // product count each frame.
        MinerComponent miner = this.factorySystem.minerPool[this._minerId];
        // The name comes in two steps. The miner's entityId indexes the factory's entityPool, and
        // that entity's protoId selects the item entry in LDB.items, whose name becomes the title.
        this.titleText.text = LDB.items.Select(this.factory.entityPool[miner.entityId].protoId).name;
        this.veinAmountText.text = miner.totalVeinAmount.ToString();
        this.productCountText.text = miner.productCount.ToString();
    }
}
