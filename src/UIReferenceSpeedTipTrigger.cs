/*
 * Tracks the pointer over a UI element for a reference-speed tip, and keeps the item id, astro
 * filter and item cycle meant for it. Entering sets isPointerEnter and stamps enterTime, and
 * leaving clears it and stamps exitTime.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class UIReferenceSpeedTipTrigger : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	[SerializeField]
	public UIReferenceSpeedTip tip;
	public UIReferenceSpeedTip thisTipRef;
	public int itemId;
	public int astroFilter;
	public UIReferenceSpeedTip.EItemCycle itemCycle;
	public bool showTip;
	public bool isPointerEnter;
	public float enterTime;
	public float exitTime;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerEnter(PointerEventData eventData)
	{
		this.isPointerEnter = true;
		this.enterTime = Time.time;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerExit(PointerEventData eventData)
	{
		this.isPointerEnter = false;
		// enterTime is kept on exit, so both stamps stay readable after the pointer leaves.
		this.exitTime = Time.time;
	}
}
