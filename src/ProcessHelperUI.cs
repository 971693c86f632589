using UnityEngine;

// Helps the UI's processes: one confirm a frame goes through, a second in the same frame does not.
public static class ProcessHelperUI
{
	private static int lastConfirmFrame = -1;

	public static bool CanConfirm()
	{
		if (Time.frameCount == ProcessHelperUI.lastConfirmFrame)
		{
			return false;
		}
		ProcessHelperUI.lastConfirmFrame = Time.frameCount;
		return true;
	}
}
