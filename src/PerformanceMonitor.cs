using UnityEngine;

public static class PerformanceMonitor
{
	// The tick of the current update: one per frame.
	public static long updateTick
	{
		get
		{
			return (long)Time.frameCount;
		}
	}
}
