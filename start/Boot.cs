// The boot: what the first scene of the game holds, created on the engine stand-in before the first frame.
// The tests use the same boot.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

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
		// The shared config assets that game code reads through Configs.
		StandInHost.Boot("Configs", typeof(Configs));
		// The UI: the event system and the UI runner with the UI root, whose open shows the main menu. The
		// scene's references go 13 objects deep (the profiler's mask blocks in the option window).
		StandInHost.FillDepth = 13;
		StandInHost.Boot("EventSystem", typeof(EventSystem));
		UIRunner runner = StandInHost.Boot("UIRunner", typeof(UIRunner)).GetComponent<UIRunner>();
		// The version text in the main menu's corner.
		GameObject versionText = new GameObject("versionText");
		versionText.SetActive(false);
		versionText.transform.SetParent(runner.uiRoot.uiMainMenu.transform, false);
		UIVersionText text = versionText.AddComponent<UIVersionText>();
		text.firstFrame = true;
		StandInHost.FillSerializedReferences(versionText);
		text.showLogButton.gameObject.AddComponent<UnityEngine.UI.Image>();
		versionText.SetActive(true);
		// The load window's filter field and scrollbar, found below its scroll rects.
		UILoadGameWindow loadWindow = runner.uiRoot.loadGameWindow;
		new GameObject("filterInput").AddComponent<UnityEngine.UI.InputField>().transform.SetParent(loadWindow.scrollContentRect, false);
		new GameObject("scrollbar").AddComponent<UIScrollbar>().transform.SetParent(loadWindow.scrollVbarRect, false);
		// A new game from the arguments: seed and star count.
		if (args.Length > 0)
		{
			GameDesc gameDesc = new GameDesc();
			gameDesc.SetForNewGame(0, int.Parse(args[0]), args.Length > 1 ? int.Parse(args[1]) : 64, 1f);
			DSPGame.StartGame(gameDesc);
		}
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
