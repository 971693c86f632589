/*
 * Holds the state of a window that shows one conveyor belt: inspector-assigned labels, images,
 * buttons and an input field, plus runtime fields for the bound factory, traffic and player,
 * counters, pointer flags and two reusable lists. No methods are declared, so nothing here sets an
 * order of calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBeltWindow : ManualBehaviour
{
    // The translator of the window's texts, which the tutorial tips override.
    [SerializeField]
    public Translator translator;

    [SerializeField]
    public RectTransform windowTrans;

    [SerializeField]
    public UIGenericMenuButton menuButton;

    [SerializeField]
    public Text titleText;

    [SerializeField]
    public Text idText;

    [SerializeField]
    public Text lengthText;

    [SerializeField]
    public Text speedText;

    [SerializeField]
    public Text pathIdText;

    [SerializeField]
    public Text pathBufferCntText;

    [SerializeField]
    public Text pathNodeCntText;

    [SerializeField]
    public Text pathCargoCntText;

    [SerializeField]
    public Text runtimeSpeedText;

    [SerializeField]
    public Image itemIcon;

    [SerializeField]
    public Image inc1Image;

    [SerializeField]
    public Image inc2Image;

    [SerializeField]
    public Image inc3Image;

    [SerializeField]
    public UIButton itemUIButton;

    [SerializeField]
    public UIButton iconTagButton;

    [SerializeField]
    public Image iconTagImage;

    [SerializeField]
    public InputField iconTagCountInput;

    [SerializeField]
    public UIButton reverseButton;

    /// <summary>
    /// Unity serializes this public Sprite without the attribute, so it can be assigned in the
    /// inspector.
    /// </summary>
    public Sprite tagNotSelectedSprite;

    public PlanetFactory factory;

    public CargoTraffic traffic;

    public Player player;

    public long cargoBytesPast;

    public long tickCount;

    public int lastCargoId;

    public int lastCargoOffset;

    public int _beltId;

    public float emptyTime;

    public bool event_lock;

    public bool pointerPress;

    public bool pointerPut;

    /// <summary>
    /// Unity serializes public List fields, so this list and the next can be filled from the scene
    /// data.
    /// </summary>
    public List<int> _tmp_ids;

    public List<CargoView> _tmp_cargos;

    // The window works on the local factory's cargo traffic.
    public override void _OnOpen()
    {
        this.factory = GameMain.data.localPlanet.factory;
        this.traffic = this.factory.cargoTraffic;
        this.player = GameMain.data.mainPlayer;
    }

    // It shows the belt's building by name, its id and its speed.
    public override void _OnUpdate()
    {
        BeltComponent belt = this.traffic.beltPool[this._beltId];
        this.titleText.text = LDB.items.Select(this.factory.entityPool[belt.entityId].protoId).name;
        this.idText.text = belt.id.ToString();
        this.speedText.text = belt.speed.ToString();
    }
}
