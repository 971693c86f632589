using System;
using UnityEngine;

// The tip panel of the game UI: the delivery panel lays out its tip's title bar beside the delivery box.
public class UITipPanel : ManualBehaviour
{
	public UITipPanel.Tip tip = new UITipPanel.Tip();

	[Serializable]
	public class Tip
	{
		public RectTransform tileRt;
	}
}
