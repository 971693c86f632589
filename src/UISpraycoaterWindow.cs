/*
 * Shows how much a spraycoater's tank holds. _OnOpen stores the local planet's factory, that
 * factory's cargo traffic and the main player. _OnUpdate then reads traffic.spraycoaters at
 * _spraycoaterId and writes its incCount into tankCountText. _OnOpen must run before _OnUpdate,
 * and _spraycoaterId must hold a valid index before the first update. The two methods read none of
 * the other serialized images, colors and texts.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UISpraycoaterWindow : ManualBehaviour
{
    [SerializeField]
    public Color incColor0;
    [SerializeField]
    public Color incColor1;
    [SerializeField]
    public Color incColor2;
    [SerializeField]
    public Color incColor3;
    [SerializeField]
    public Image tankFillBgImage;
    [SerializeField]
    public Image tankFillOutlineImage;
    [SerializeField]
    public RectTransform tankFillRectMask;
    [SerializeField]
    public Image tankFillMaskImage;
    [SerializeField]
    public Image tankFillIconImage;
    [SerializeField]
    public Text tankCountText;
    [SerializeField]
    public UIButton tankBtn;
    [SerializeField]
    public Text incInfoText1;
    [SerializeField]
    public Text incInfoText2;
    [SerializeField]
    public Text incInfoText3;
    [SerializeField]
    public Image itemIconImage;
    [SerializeField]
    public Image inc1Image;
    [SerializeField]
    public Image inc2Image;
    [SerializeField]
    public Image inc3Image;
    [SerializeField]
    public Image[] speedArrows;
    [Header("Power")]
    [SerializeField]
    public Image powerIconImage;
    [SerializeField]
    public Text powerText;
    [SerializeField]
    public Text stateText;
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
    public PlanetFactory factory;
    public CargoTraffic traffic;
    public Player player;
    /// <summary>
    /// Position of the displayed coater in traffic.spraycoaters. If it changes, the next update
    /// reads the coater at the new position, and nothing else is reset.
    /// </summary>
    public int _spraycoaterId;
    public StringBuilder powerServedSB;
    public bool itemPointerPress;
    public bool itemPointerPut;
    public bool pointerIn;
    public bool pointerPut;
    public bool pointerPress;
    public int pointerInterval;

    // The window works on the local factory's cargo traffic.
    public override void _OnOpen()
    {
        // A local planet with a factory must exist when the window opens. These references are set
        // only here, so if the local planet changes while the window stays open, updates keep
        // reading the earlier traffic.
        this.factory = GameMain.data.localPlanet.factory;
        this.traffic = this.factory.cargoTraffic;
        this.player = GameMain.data.mainPlayer;
    }

    // It shows what the spraycoater's tank holds.
    public override void _OnUpdate()
    {
        // This runs on every update, so the text follows incCount with no cached value. traffic
        // must already be set, and the index must be in range, or this line throws.
        this.tankCountText.text = this.traffic.spraycoaters[this._spraycoaterId].incCount.ToString();
    }
}
