using System.IO;
using UnityEngine;

// What the build carries with it: its version strings and the folder of its update-log files.
public static class VFEmbedded
{
	// The full version of this build, e.g. "0.10.30.22241"; null when none is set.
	public static string allVersionString;

	// The minor version tag shown beside it; null or empty when none.
	public static string minorVersionString;

	// The folder the update-log files ship in (log_<language>_<version>).
	public static string logFolder
	{
		get
		{
			return Path.Combine(Application.dataPath, "UpdateLog");
		}
	}

	public static string GetLogFilePath(string logName)
	{
		return Path.Combine(VFEmbedded.logFolder, logName);
	}
}
