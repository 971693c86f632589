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
		// The platform managers of the boot scene.
		StandInHost.Boot("Standalone", typeof(StandaloneManager));
		StandInHost.Boot("RAIL", typeof(RAILX));
	}
}
