using UnityEngine;

public static class PerformanceMonitor
{
	// Whether the game may hold back work when frames run slow; the cutscenes turn it off.
	public static bool allowRestraint = true;

	// The tick of the current update: one per frame.
	public static long updateTick
	{
		get
		{
			return (long)Time.frameCount;
		}
	}
}
