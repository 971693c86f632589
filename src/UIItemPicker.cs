/*
 * Runs a 14 by 8 item grid that a material draws from an icon atlas and a compute buffer of
 * per-cell icon indexes. Popup and Close act on the shared instance at
 * UIRoot.instance.uiGame.itemPicker. Popup sets its position and callback and opens it, and
 * _OnOpen uploads indexArray and sets the material properties. RefreshIcons rebuilds protoArray
 * from LDB.items by a buildInInventory bit. TestMouseIndex maps the mouse to a cell, and a left
 * press in the box passes that item to onReturn.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class UIItemPicker : ManualBehaviour
{
	[UnityEngine.SerializeField] public RectTransform pickerTrans;
	/// <summary>
	/// Grid columns and rows give 14 × 8 = 112 cells, which sizes indexArray and indexBuffer;
	/// SetMaterialProps and TestMouseIndex use the literals 46 and 3 rather than kGridSize and
	/// kPadding, so a change here must be made there too.
	/// </summary>
	public const int colCount = 14;
	public const int rowCount = 8;
	public const int kGridSize = 46;
	public const int kPadding = 3;
	[UnityEngine.SerializeField] public UIButton typeButton1;
	[UnityEngine.SerializeField] public UIButton typeButton2;
	[UnityEngine.SerializeField] public Image selImage;
	[UnityEngine.SerializeField] public RawImage iconImage;

	public EventTrigger eventTrigger;
	public int currentType;
	public Material iconMat;
	public uint[] indexArray;
	public ItemProto[] protoArray;
	public ComputeBuffer indexBuffer;

	public ItemProto selectedProto;

	public int hoveredIndex;

	/// <summary>
	/// Invoked with the picked item on a left press and kept afterwards until it is replaced.
	/// </summary>
	public Action<ItemProto> onReturn;

	[SerializeField] public bool showTips;
	[SerializeField] public float showTipsDelay;
	[SerializeField] public int tipAnchor;

	public UIItemTip screenTip;

	public float mouseInTime;

	/// <summary>
	/// Static, so it affects every picker; it chooses buildInInventory bit 2 when true and 4 when
	/// false.
	/// </summary>
	public static bool showAll;

	public bool mouseInBox;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Popup(Vector2 pos, Action<ItemProto> _onReturn)
	{
		UIItemPicker picker = UIRoot.instance.uiGame.itemPicker;
		picker.pickerTrans.anchoredPosition = pos;
		picker.onReturn = _onReturn;
		picker._Open();
	}

    // The picker opens for a window and returns the item picked to it.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetForce(int filter, Action<ItemProto> _onReturn)
    {
        this.onReturn = _onReturn;
        this._Open();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Close()
	{
		UIRoot.instance.uiGame.itemPicker._Close();
	}

	public static bool isOpened
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
            return UIRoot.instance.uiGame.itemPicker.active;
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
	{
        {
			// Sized to the screen once at creation, so later resolution changes leave it at the
			// old size.
			this.iconImage.texture = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGBHalf);
		}
		// The icon index of each cell of the grid, which the icon material reads.
		this.indexArray = new uint[colCount * rowCount];
		// A stride of 4 bytes matches one uint per cell.
		this.indexBuffer = new ComputeBuffer(colCount * rowCount, 4);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
	{
		if (this.iconImage.texture != null)
		{
			UnityEngine.Object.Destroy(this.iconImage.texture);
			Texture texture = null;
			this.iconImage.texture = texture;
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
	{
		return true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
	{
		
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
	{
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
	{
        // SetBufferData already calls SetMaterialProps, so the properties are set twice on open.
        this.SetBufferData();
		this.SetMaterialProps();
		this.iconImage.enabled = true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMaterialProps()
	{
		if (this.iconMat == null)
		{
			// A missing material only logs an error and leaves the properties unset.
			Debug.LogError("null");
			return;
		}
		this.iconMat.SetInt("_ColCount", colCount);
		this.iconMat.SetInt("_RowCount", rowCount);
		this.iconMat.SetTexture("_IconAtlas", UIRoot.instance.iconAtlas);
		this.iconMat.SetBuffer("_Indexes", this.indexBuffer);
		// protoArray must already exist, which means RefreshIcons has to run before this.
		this.iconMat.SetInt("_Count", this.protoArray.Length);
		this.iconMat.SetVector("_Params", new Vector4(46f, 46f, 3f, 2f));
		Vector2 size = RectTransformExtension.SizeDelta(this.iconImage.rectTransform);
		// An image 644 wide gives 46-pixel cells and scale 1; one 322 wide gives 23-pixel cells
		// and scale 2.
		float cellSize = size.x / (float)colCount;
		float scale = 46f / cellSize;
		this.iconMat.SetVector("_Params2", new Vector4(scale, scale, 3f, 2f));
		this.iconMat.SetVector("_Params3", new Vector4(size.x, size.y, cellSize, cellSize));
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBufferData()
	{
		this.indexBuffer.SetData(this.indexArray);
        this.SetMaterialProps();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshIcons()
	{
		int mask = UIItemPicker.showAll ? 2 : 4;
		int count = 0;
		// Two passes over dataArray, one to count and one to fill, size the array exactly and keep
		// the table's order.
		for (int i = 0; i < LDB.items.dataArray.Length; i++)
		{
			ItemProto itemProto = LDB.items.dataArray[i];
			if (itemProto != null && itemProto.prefabDesc != null && (itemProto.prefabDesc.buildInInventory & mask) != 0)
			{
				count++;
			}
		}
		this.protoArray = new ItemProto[count];
		int index = 0;
		for (int j = 0; j < LDB.items.dataArray.Length; j++)
		{
			ItemProto itemProto = LDB.items.dataArray[j];
			if (itemProto != null && itemProto.prefabDesc != null && (itemProto.prefabDesc.buildInInventory & mask) != 0)
			{
				this.protoArray[index++] = itemProto;
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTypeButtonClick(int type)
	{
		this.currentType = type;
        this.RefreshIcons();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TestMouseIndex()
	{
		RectTransformExtension.GetComponentInParent<Canvas>(this.iconImage);
		// The offset is divided by 3 and shifted by (23, 66) before dividing by 46; a zero offset
		// lands in column 0, row 1.
		Vector2 localPos = VFInput.uiMousePosition - RectTransformExtension.InverseTransformPoint(pickerTrans, this.iconImage.rectTransform.position);
		localPos /= 3f;
		localPos += new Vector2(23f, 66f);
		// The casts truncate toward zero, so offsets from −46 up to 0 also map to cell 0.
		int col = (int)(localPos.x / 46f);
		int row = (int)(localPos.y / 46f);
		this.hoveredIndex = -1;
		if (col >= 0 && col < colCount && row >= 0 && row < rowCount)
		{
			// Column 3, row 2 gives 31; cells past the end of protoArray leave hoveredIndex at -1.
			int index = col + row * colCount;
			if (index < this.protoArray.Length)
			{
				this.hoveredIndex = index;
			}
		}
		if (this.hoveredIndex >= 0 && this.hoveredIndex < this.protoArray.Length)
		{
			this.selectedProto = this.protoArray[this.hoveredIndex];
            this.selImage.enabled = true;
			// Rows run downward: column 1, row 0 places the highlight at (−270.66, 194).
			this.selImage.rectTransform.localPosition = new Vector3(-317f + (float)col * 46.34f, 194f - (float)row * 46.34f);
		}
		else
		{
			this.selectedProto = null;
            this.selImage.enabled = false;
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBoxMouseDown(BaseEventData evtData)
	{
		// The hit test runs on every press, so the highlight follows even non-left buttons; only a
		// left press with a selection calls onReturn.
		this.TestMouseIndex();
        PointerEventData pointerEventData = evtData as PointerEventData;
		if (pointerEventData == null)
		{
			return;
		}
		if (pointerEventData.button == PointerEventData.InputButton.Left)
		{
			if (this.onReturn != null && this.selectedProto != null)
			{
				this.onReturn(this.selectedProto);
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBoxMouseEnter(BaseEventData evtData)
	{
		this.mouseInBox = true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBoxMouseExit(BaseEventData evtData)
	{
		this.mouseInBox = false;
	}
}
