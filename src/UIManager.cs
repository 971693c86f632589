using UnityEngine;

public static class UIManager
{
	public static void CloseWindow(ManualBehaviour window)
	{
		if (window != null && window.active)
		{
			window._Close();
		}
	}

	// The canvases of the UI root.
	public static UIManager.Canvases inst = new UIManager.Canvases();

	public class Canvases
	{
		// The overlay canvas that popups are put under.
		public RectTransform uiCanvasTrans
		{
			get
			{
				return (UIRoot.instance != null && UIRoot.instance.overlayCanvas != null) ? (RectTransform)UIRoot.instance.overlayCanvas.transform : null;
			}
		}
	}
}
