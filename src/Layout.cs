// The pushed states of the UI canvases: an open drop-down list or popup pushes a state on its canvas layer
// and pops it when it closes, so the count per layer tells whether something holds that layer.
public static class Layout
{
	public static int[] canvasStates = new int[8];

	public static void CanvasPushState(int layer)
	{
		Layout.canvasStates[layer]++;
	}

	public static void CanvasPopState(int layer)
	{
		if (Layout.canvasStates[layer] > 0)
		{
			Layout.canvasStates[layer]--;
		}
	}
}
