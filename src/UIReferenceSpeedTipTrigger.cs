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
}
