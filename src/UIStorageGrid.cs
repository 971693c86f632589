using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UIStorageGrid : ManualBehaviour, IPointerClickHandler
{
	public bool primary;

	public int colCount;

	public int rowCount;

	public int textYOffset;

	public int gridHoverPadding;

	public const int kGridSize = 50;

	public const int kPadding = 2;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public RectTransform contentRect;

	[SerializeField]
	public Image bgImage;

	[SerializeField]
	public RawImage iconImage;

	[SerializeField]
	public Text prefabNumText;

	[SerializeField]
	public bool editableFilter;

	[SerializeField]
	public bool sortableFilter;

	[SerializeField]
	public Color numNormalColor;

	[SerializeField]
	public Color numLackColor;

	[SerializeField]
	public int lackParam;

	[SerializeField]
	public Vector2 filterPickerWindowOffset;

	[SerializeField]
	public bool showTips;

	[SerializeField]
	public float showTipsDelay;

	[SerializeField]
	public int tipAnchor;

	[SerializeField]
	public Vector2 tipOffset;

	public RectTransform midClickTipRt;

	public Material iconImageMat;

	public Material bgImageMat;

	public uint[] iconIndexArray;

	public uint[] stateArray;

	public ComputeBuffer iconIndexBuffer;

	public ComputeBuffer stateBuffer;

	public Text[] numTexts;

	// The item icons of the grid.
	public Image[] icons;

	public int[] numbers;

	public const int kMaxGrid = 400;

	public StorageComponent storage;

	public StringBuilder strb;

	[NonSerialized]
	public static List<UIStorageGrid> openedStorages;

	[NonSerialized]
	public float mouseInTime;

	[NonSerialized]
	public int mouseOnX;

	[NonSerialized]
	public int mouseOnY;

	[NonSerialized]
	public int mouseOnGridIndex;

	[NonSerialized]
	public int mouseOnGridIndexGeometry;

	[NonSerialized]
	public bool allowFilterIcon;

	public UIItemTip tip;

	public int splitGrid;

	public bool multiSplit;

	public int _filter_picking_grid;

	private Action manualChangeCallback;

	// The delivery panel's use of the grid: the cells its delivery items sit in, and whether the grid shows
	// only the slots that deliver first and lets items be dragged in and out.
	[SerializeField]
	public RectTransform cellContainer;

	public UIStorageGrid.Cell[] cells = new UIStorageGrid.Cell[0];

	public bool onlyShowPriority;

	public bool allowManualDrag;

	public event Action onManualDeliveryContentChange;

	public event Action onDeliveryBoxChange;

	public event Action beforeDeliveryBoxManualChange;

	public class Cell
	{
		public ManualBehaviour content;
	}

	public void SetColumns(int _colCount)
	{
		this.colCount = _colCount;
	}

	// Before the grid opens it has a cell for each grid it can hold.
	public void BeforeOpen()
	{
		if (this.cells.Length < UIStorageGrid.kMaxGrid)
		{
			this.cells = new UIStorageGrid.Cell[UIStorageGrid.kMaxGrid];
			for (int i = 0; i < this.cells.Length; i++)
			{
				this.cells[i] = new UIStorageGrid.Cell();
			}
		}
	}

	/// <summary>
	/// The grid shows what its storage (the player's package) holds: each grid's item (its icon index) and its
	/// count, an empty grid no count.
	/// </summary>
	public void UpdateFromPlayerPackageState()
	{
		if (this.storage == null || this.storage.grids == null)
		{
			return;
		}
		int size = this.storage.grids.Length;
		if (this.numTexts.Length < size)
		{
			Text[] texts = new Text[size];
			Array.Copy(this.numTexts, texts, this.numTexts.Length);
			for (int i = this.numTexts.Length; i < size; i++)
			{
				texts[i] = UnityEngine.Object.Instantiate<Text>(this.prefabNumText, this.contentRect);
			}
			this.numTexts = texts;
			this.numbers = new int[size];
			this.iconIndexArray = new uint[size];
		}
		for (int i = 0; i < size; i++)
		{
			StorageComponent.GRID grid = this.storage.grids[i];
			this.iconIndexArray[i] = (uint)grid.itemId;
			this.numbers[i] = grid.count;
			this.numTexts[i].text = (grid.itemId > 0) ? grid.count.ToString() : "";
		}
	}

	// The count of grids the window shows, and the storage it shows under the name the ejector window uses.
	public int gridCount;

	public StorageComponent store
	{
		get
		{
			return this.storage;
		}
	}

	// A click on a grid of the player's package (on its count): the hand takes up the grid's item. On a grid of
	// another storage (a box), the item in hand goes from the package into the storage, as much as its stacks
	// take, and the hand empties when none is left; with an empty hand the grid's items go into the package, as
	// many as find room, and the hand takes them up.
	public void OnPointerClick(PointerEventData eventData)
	{
		this.mouseOnGridIndex = Array.IndexOf(this.numTexts, eventData.pointerEnter.GetComponent<Text>());
		Player player = GameMain.mainPlayer;
		UIHand hand = UIRoot.instance.uiGame.hand;
		if (this.mouseOnGridIndex < 0)
		{
			return;
		}
		if (this.storage == player.package)
		{
			hand.TryPickItemFromPackage(this.mouseOnGridIndex);
			return;
		}
		int inc;
		int remainInc;
		int itemId = player.inhandItemId;
		if (itemId > 0)
		{
			int taken = player.package.TakeItem(itemId, player.package.GetItemCount(itemId), out inc);
			int put = this.storage.AddItem(itemId, taken, inc, out remainInc);
			player.package.AddItem(itemId, taken - put, remainInc, out remainInc);
			if (player.package.GetItemCount(itemId) == 0)
			{
				player.inhandItemId = 0;
			}
		}
		else if (this.storage.grids[this.mouseOnGridIndex].itemId > 0)
		{
			StorageComponent.GRID grid = this.storage.grids[this.mouseOnGridIndex];
			int taken = this.storage.TakeItem(grid.itemId, grid.count, out inc);
			int added = player.package.AddItem(grid.itemId, taken, inc, out remainInc);
			this.storage.AddItem(grid.itemId, taken - added, remainInc, out remainInc);
			if (added > 0)
			{
				hand.TryPickItemFromPackage(player.package.FindItemIndex(grid.itemId) - 1);
			}
		}
	}

	// The grid shows the storage; items move between it and the player's package.
	public void SetStorage(StorageComponent storage, StorageComponent package, bool primary)
	{
		this.storage = storage;
		this.primary = primary;
	}
}
