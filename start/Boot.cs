// The boot: what the first scene of the game holds, created on the engine stand-in before the first frame.
// The tests use the same boot.
using System;
using System.IO;
using UnityEngine;

public static class Boot
{
	public static void Start(string[] args)
	{
		StandInHost.Reset();
		StandInHost.SetDataFolder(Environment.GetEnvironmentVariable("GAME_DATA_FOLDER") ?? Path.Combine(Path.GetTempPath(), "game-data"));
		// The game's data folder holds what the build ships in its Data folder (the update-log files).
		Boot.CopyFolder(Path.Combine(AppContext.BaseDirectory, "Data"), Application.dataPath);
		// The platform managers of the boot scene.
		StandInHost.Boot("Standalone", typeof(StandaloneManager));
		StandInHost.Boot("STEAM", typeof(STEAMX));
		StandInHost.Boot("RAIL", typeof(RAILX));
		StandInHost.Boot("XGP", typeof(XGPX));
	}

	private static void CopyFolder(string from, string to)
	{
		if (!Directory.Exists(from))
		{
			return;
		}
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target, true);
		}
	}
}
