/*
 * Holds a recipe picker's state. This covers a type filter and current type, an icon material, an
 * index array with a ComputeBuffer, a RecipeProto array, the selected proto, the hovered index,
 * and a callback that takes a RecipeProto, plus fields for an item tip's delay and anchor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIRecipePicker : ManualBehaviour
{
	/// <summary>
	/// The grid has 14 columns by 8 rows, so 112 cells, with size 46 and padding 3.
	/// </summary>
	public const int colCount = 14;
	public const int rowCount = 8;
	public const int kGridSize = 46;
	public const int kPadding = 3;
	[SerializeField]
	public RectTransform pickerTrans;
	[SerializeField]
	public UIButton typeButton1;
	[SerializeField]
	public UIButton typeButton2;
	[SerializeField]
	public Image selImage;
	[SerializeField]
	public RawImage iconImage;
	public EventTrigger eventTrigger;
	public ERecipeType filter;
	public int currentType;
	public Material iconMat;
	public uint[] indexArray;
	public RecipeProto[] protoArray;
	/// <summary>
	/// A ComputeBuffer holds GPU memory that Unity frees only when Release is called on it.
	/// </summary>
	public ComputeBuffer indexBuffer;
	public RecipeProto selectedProto;
	public int hoveredIndex;
	public Action<RecipeProto> onReturn;
	[SerializeField]
	public bool showTips;
	[SerializeField]
	public float showTipsDelay;
	[SerializeField]
	public int tipAnchor;
	public UIItemTip screenTip;
	public float mouseInTime;
	public bool mouseInBox;
}
