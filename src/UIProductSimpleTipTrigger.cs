/*
 * Tracks the pointer over a UI element for a simple product tip. Entering sets isPointerEnter and
 * stamps enterTime, and leaving clears the flag.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class UIProductSimpleTipTrigger : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	[SerializeField]
	public UIProductSimpleTip tip;
	[SerializeField]
	public Color tipTextColor;
	public string label;
	public string description;
	public bool needTranslate;
	public bool showTip;
	public bool isPointerEnter;
	public float enterTime;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerEnter(PointerEventData eventData)
	{
		this.isPointerEnter = true;
		// Time.time is scaled game time, so this stamp stays fixed while the time scale is zero.
		this.enterTime = Time.time;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerExit(PointerEventData eventData)
	{
		// enterTime is not reset, so after exit it still holds the last entry time.
		this.isPointerEnter = false;
	}
}
