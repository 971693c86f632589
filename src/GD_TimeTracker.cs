using UnityEngine;

// Logs a goal's timing step with the game tick it happened at.
public static class GD_TimeTracker
{
	public static void Track(string step, int ms)
	{
		Debug.Log("[Goal] " + step + " " + ms + "ms, tick " + GameMain.gameTick);
	}
}
