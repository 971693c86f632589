using UnityEngine;

// The engine-side values the game reads in one place.
public static class UnityGame
{
	public static float smoothDeltaTime
	{
		get
		{
			return Time.smoothDeltaTime;
		}
	}

	// The folder the mecha designs are saved in, with a closing '/'.
	public static string SaveMechaPath
	{
		get
		{
			return GameConfig.mechaDir.Replace('\\', '/') + "/";
		}
	}
}
