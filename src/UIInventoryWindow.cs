/*
 * Shows the main player's package in a storage grid beside a delivery panel for the mecha's
 * delivery package. Init wires both children to the player found in the window's data. Open and
 * close pass on to the two children, and each update refreshes the grid from the package. Free
 * drops every reference again. Init must run before open, since open reads the player that init
 * sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIInventoryWindow : ManualBehaviour
{
    [SerializeField]
    public RectTransform windowTrans;

    [SerializeField]
    public Text titleText;

    [SerializeField]
    public UIStorageGrid inventory;

    [SerializeField]
    public UIPlayerDeliveryPanel deliveryPanel;

    public GameData gameData;

    public Player player;

    public GameHistoryData history;

    public Vector2 windowOriginSize;

    public override void _OnCreate()
    {
        // The frame's size at creation is kept here, apart from sizeDelta, which actualBounds
        // reads live.
        this.windowOriginSize = this.windowTrans.sizeDelta;
    }

    // The window takes the game's main player: its package in the grid, its mecha's delivery package in the
    // delivery panel.
    public override bool _OnInit()
    {
        // The window's data must be GameData: as gives null for anything else, and the next line
        // would then fail on it.
        this.gameData = this.data as GameData;
        this.player = this.gameData.mainPlayer;
        this.history = this.gameData.history;
        this.inventory.storage = this.player.package;
        this.deliveryPanel.uiGame = UIRoot.instance.uiGame;
        this.deliveryPanel.gameData = this.gameData;
        this.deliveryPanel.player = this.player;
        this.deliveryPanel.deliveryPackage = this.player.deliveryPackage;
        // Init succeeds only as far as the delivery panel's own init does.
        return this.deliveryPanel._Init(this.gameData);
    }

    public override void _OnFree()
    {
        this.deliveryPanel._Free();
        this.inventory.storage = null;
        this.player = null;
        this.history = null;
        this.gameData = null;
    }

    public override void _OnOpen()
    {
        this.inventory._Open();
        // The factory is read again on every open, since init never gives it to the panel.
        this.deliveryPanel.factory = this.player.factory;
        this.deliveryPanel._Open();
    }

    public override void _OnClose()
    {
        this.deliveryPanel._Close();
        this.inventory._Close();
    }

    public override void _OnUpdate()
    {
        this.inventory.UpdateFromPlayerPackageState();
    }

	// The size of its frame.
	public Vector2 actualBounds
	{
		get
		{
			return this.windowTrans.sizeDelta;
		}
	}
}
