using UnityEngine;

public static class UpdateUtils
{
	// The frame rate of the last frame.
	public static float currentFPS
	{
		get
		{
			return (Time.unscaledDeltaTime > 0f) ? (1f / Time.unscaledDeltaTime) : 0f;
		}
	}
}
