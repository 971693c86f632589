using UnityEngine;

// The engine-side values the game reads in one place.
public static class UnityGame
{
	// Whether the game's data are made (the space sector that the space colliders join stands).
	public static bool globalInitialize
	{
		get
		{
			return GameMain.data != null;
		}
	}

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

	// Free while the game runs; paused while its time is frozen.
	public static GameState gameState
	{
		get
		{
			return GameMain.isTimeFreeze ? GameState.Paused : GameState.Free;
		}
	}
}
