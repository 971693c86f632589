using UnityEngine;

public static class CanvasExtension
{
	// Closes the canvas as a window is closed: its object goes inactive.
	public static void _Close(this Canvas canvas)
	{
		if (canvas != null && canvas.gameObject.activeSelf)
		{
			canvas.gameObject.SetActive(false);
		}
	}
}
