using UnityEngine;

namespace Assets.Scripts.UI
{
	// A tip that follows its anchor: hidden or shown, placed beside the anchor's rect.
	public class UIDynamicPivotTip : MonoBehaviour
	{
		public UIDynamicPivotTip.AnchorControl anchorCtl = new UIDynamicPivotTip.AnchorControl();
		public RectTransform anchorUI;
		public bool hidden;

		public void SetHide(bool hide)
		{
			this.hidden = hide;
		}

		// The place of a tip at the pivot side of the anchor.
		public static Vector2 GetTipBluePrintPos(RectTransform anchor, RectTransform tip, TipPivot pivot)
		{
			if (anchor == null)
			{
				return Vector2.zero;
			}
			Vector2 size = anchor.sizeDelta;
			switch (pivot)
			{
			case TipPivot.CenterRight:
				return new Vector2(size.x * 0.5f + tip.sizeDelta.x * 0.5f, 0f);
			case TipPivot.CenterLeft:
				return new Vector2(-size.x * 0.5f - tip.sizeDelta.x * 0.5f, 0f);
			case TipPivot.Top:
				return new Vector2(0f, size.y * 0.5f + tip.sizeDelta.y * 0.5f);
			case TipPivot.Bottom:
				return new Vector2(0f, -size.y * 0.5f - tip.sizeDelta.y * 0.5f);
			default:
				return Vector2.zero;
			}
		}

		public static Vector2 GetTipBluePrintSize(RectTransform anchor, RectTransform tip, TipPivot pivot)
		{
			return tip.sizeDelta;
		}

		public class AnchorControl
		{
			public RectTransform rectTrans;
		}
	}
}
