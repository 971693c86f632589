/*
 * Writes every player preference changed so far out to disk at once.
 */
using UnityEngine;

public static class GameGlobalSettings
{
	public static void RecordSave()
	{
		PlayerPrefs.Save();
	}
}
