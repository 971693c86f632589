using UnityEngine;

// The scenes' log: a warning goes to the game's log.
public static class GS2
{
	public static void Warn(object message)
	{
		Debug.LogWarning(message);
	}

	public static void Error(object message)
	{
		Debug.LogError(message);
	}
}
