using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UIStorageGrid : ManualBehaviour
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
}
