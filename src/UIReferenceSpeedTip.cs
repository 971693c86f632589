/*
 * Holds a reference-speed tip panel for one item, with a paged sub-tip. It keeps loaded entry and
 * sub-tip data arrays, lists of entry views with the prefabs they come from, and the item id,
 * astro filter, item cycle and production proto id it is set to. Pointer enter and exit on the
 * panel change only isPointerEnter, while isSubTipPointerEnter is a separate flag.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class UIReferenceSpeedTip : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	/// <summary>
	/// None has value 0, so a fresh or unset itemCycle reads as None.
	/// </summary>
	public enum EItemCycle
	{
		None,
		Production,
		Consumption
	}

	[SerializeField]
	public RectTransform rectTrans;
	[SerializeField]
	public Text totalSpeedLabel;
	[SerializeField]
	public Text totalSpeedText;
	[SerializeField]
	public Text zeroCountTipText;
	[SerializeField]
	public RectTransform subTipRectTrans;
	[SerializeField]
	public UIButton previousPageBtn;
	[SerializeField]
	public UIButton nextPageBtn;
	[SerializeField]
	public UIReferenceSpeedTipEntry entryPrefab;
	[SerializeField]
	public UIReferenceSpeedSubTipEntry subTipEntryPrefab;
	[SerializeField]
	public Color productColor;
	[SerializeField]
	public Color consumeColor;
	public RefSpeedTipEntryData[] loadedEntryDatas;
	public RefSpeedSubTipEntryData[] loadedSubTipDatas;
	public int activeEntryCount;
	public List<UIReferenceSpeedTipEntry> entries;
	public List<UIReferenceSpeedSubTipEntry> subTipEntries;
	public int subTipPageIndex;
	public int itemId;
	public int astroFilter;
	public EItemCycle itemCycle;
	public int productionProtoId;
	public bool isPointerEnter;
	public bool isSubTipPointerEnter;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerEnter(PointerEventData eventData)
	{
		// Unlike the trigger classes, no time is stamped here, only the flag changes.
		this.isPointerEnter = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerExit(PointerEventData eventData)
	{
		this.isPointerEnter = false;
	}
}
