/*
 * Plays the ui-click-1 sound through VFAudio at the world origin.
 */
using UnityEngine;

public static class StyleSelect
{
	public static void PlayClick()
	{
		VFAudio.Create("ui-click-1", null, Vector3.zero, true, 0, -1, -1L);
	}
}
