/*
 * Inspector window for one inserter: it shows the inserter's filter item and held stack count,
 * lets the player pick or clear the filter through the item picker, and takes the inserter back
 * into the player's package. _OnOpen captures the main player, then OnInserterIdChange binds the
 * factory, factory system and power system from that player's factory; until they are bound,
 * _OnUpdate draws nothing. Every action indexes the inserter pool by inserterId, so the id must be
 * set before the window is bound and used.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using System.Text;

public class UIInserterWindow : ManualBehaviour
{
    // The translator of the window's texts, which the tutorial tips override.
    [SerializeField]
    public Translator translator;

    [SerializeField] public RectTransform windowTrans;
    [SerializeField] public Text titleText;
    
    [SerializeField] public Image powerIcon;
    [SerializeField] public Text powerText;
    
    [SerializeField] public Text stateText;
    
    [SerializeField] public Text lengthText;
    [SerializeField] public Text rttText;
    
    [SerializeField] public UIButton filterButton;
    [SerializeField] public Image filterIcon;
    [SerializeField] public Image[] filterIncs;
    [SerializeField] public Text filterText;
    
    [SerializeField] public Text stackCountText;
    
    [SerializeField] public UIButton resetFilterButton;
    [SerializeField] public UIButton takeBackButton;

    [Header("Colors & Settings")]
    [SerializeField] public Color powerNormalColor;
    [SerializeField] public Color powerLowColor;
    [SerializeField] public Color powerNormalIconColor;
    [SerializeField] public Color powerLowIconColor;
    [SerializeField] public Color powerOffColor;
    [SerializeField] public Color idleColor;
    [SerializeField] public Color workNormalColor;
    [SerializeField] public Color workStoppedColor;

    // Local Variable
    public PlanetFactory factory;
    public FactorySystem factorySystem;
    public PowerSystem powerSystem;
    public Player player;

    public int _inserterId;
    public StringBuilder powerServedSB;
    /// <summary>
    /// Setting the id does not rebind anything; OnInserterIdChange must be called for the factory
    /// references.
    /// </summary>
    public int inserterId { get => _inserterId; set => _inserterId = value; }

    public override void _OnCreate()
    {
        // The builder starts out holding "0W".
        powerServedSB = new StringBuilder();
        powerServedSB.Append("0"); powerServedSB.Append("W");
    }

    public override void _OnDestroy()
    {
        
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
        
    }

    public override void _OnRegEvent()
    {
        // Listeners go on the underlying Unity button and are removed with the same handlers in
        // _OnUnregEvent, so registration and removal must stay paired.
        filterButton.button.onClick.AddListener(OnSelectFilterClick);
        resetFilterButton.button.onClick.AddListener(OnResetFilterButtonClick);
        takeBackButton.button.onClick.AddListener(OnTakeBackButtonClick);
    }

    public override void _OnUnregEvent()
    {
        filterButton.button.onClick.RemoveListener(OnSelectFilterClick);
        resetFilterButton.button.onClick.RemoveListener(OnResetFilterButtonClick);
        takeBackButton.button.onClick.RemoveListener(OnTakeBackButtonClick);
    }

    public override void _OnOpen()
    {
        player = GameMain.mainPlayer;
    }

    public override void _OnClose()
    {
        
    }

    public override void _OnUpdate()
    {
        // Nothing is drawn until OnInserterIdChange has bound a factory system.
        if (factorySystem == null)
        {
            return;
        }
        // The inserter's filter and the items it holds.
        InserterComponent inserter = factorySystem.inserterPool[inserterId];
        // A filter of 0 or an unknown id gives no prototype, so the icon is cleared and a
        // translated placeholder is shown instead of a name.
        ItemProto filterProto = LDB.items.Select(inserter.filter);
        filterIcon.sprite = filterProto != null ? filterProto.iconSprite : null;
        filterText.text = filterProto != null ? filterProto.name : "无".Translate();
        stackCountText.text = inserter.stackCount.ToString();
    }

    public void OnInserterIdChange()
    {
        // Needs player, which _OnOpen sets, so this runs only after the window has opened.
        factory = player.factory;
        factorySystem = factory.factorySystem;
        powerSystem = factory.powerSystem;
    }

    public void OnSelectFilterClick()
    {
        UIRoot.instance.uiGame.itemPicker._Open();
        // The callback is assigned after opening the picker; OnItemPickerReturn closes the picker
        // again.
        UIRoot.instance.uiGame.itemPicker.onReturn = OnItemPickerReturn;
    }

    public void OnItemPickerReturn(ItemProto item)
    {
        UIRoot.instance.uiGame.itemPicker._Close();
        // A null pick becomes filter 0, the same value the reset button writes.
        factorySystem.SetInserterFilter(inserterId, item == null ? 0 : item.ID);
        UIRoot.instance.uiGame.OnSelectItemChange(item == null ? 0 : item.ID);
    }

    public void OnResetFilterButtonClick()
    {
        factorySystem.SetInserterFilter(inserterId, 0);
        UIRoot.instance.uiGame.OnSelectItemChange(0);
    }

    /// <summary>
    /// Takes the inserter back: if it holds items they are first returned to the factory, and a
    /// failed return aborts with an error tip and sound; otherwise the inserter goes into the
    /// player's package and the window closes.
    /// </summary>
    public void OnTakeBackButtonClick()
    {
        sbyte mask;
        int addStorageId = (int)factorySystem.inserterPool[inserterId].storageIdAdd;
        int grabStorageId = (int)factorySystem.inserterPool[inserterId].storageIdGrab;
        // Example: add storage id 5 and grab storage id 3 select the idle courier count, and any
        // count above 0 makes the mask 1; otherwise the item courier count decides.
        mask = (addStorageId > grabStorageId ? factory.deliverPackage.idleCourierCount : factory.deliverPackage.itemCourierCount) > 0 ? (sbyte)1 : (sbyte)0;
        // With an empty stack the && skips the take-up call and goes straight to unloading; a
        // take-up result of 0 means the items could not be returned.
        if (factorySystem.inserterPool[inserterId].stackCount > 0 && factory.InserterTakeUpItemFromFactory(0.0, ref factorySystem.inserterPool[inserterId], mask) == 0)
        {
            player.controller.actionInspect.inspectee = 0;
            _Close();
            UIRealtimeTip.Popup("无法收回".Translate() + " " + LDB.items.Select(factorySystem.inserterPool[inserterId].itemId).name, true, 0);
            VFAudio.Create("ui-error", (Transform)null, Vector3.zero, true, 2);
            return;
        }
        // The hand is emptied before the inserter, looked up by its entity's prototype id, is
        // unloaded into the package.
        player.SetHandItems(0, 0, 0);
        player.PackageUnloadInserter(factory.entityPool[factorySystem.inserterPool[inserterId].entityId].protoId, ref factorySystem.inserterPool[inserterId]);
        player.controller.actionInspect.inspectee = 0;
        _Close();
        UIRealtimeTip.Popup("已收回".Translate() + " " + LDB.items.Select(factorySystem.inserterPool[inserterId].itemId).name, true, 0);
        AudioManager.OneShot2D("Sfx/SFX_Move_Assembler", Configs.freeMode.moveAssemblerCost);
    }
}
