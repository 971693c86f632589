using UnityEngine;

// Helps the UI's processes: a confirm goes through unless a game is being loaded (the loading splash is up).
public static class ProcessHelperUI
{
	public static bool CanConfirm()
	{
		return UIRoot.instance == null || UIRoot.instance.gameLoadingSplash.states[0];
	}
}
