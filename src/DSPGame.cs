using System.IO;
using UnityEngine;

public static class DSPGame
{
	public static GameOption globalOption;

	// The options are the saved ones, or the defaults when none were saved.
	static DSPGame()
	{
		DSPGame.globalOption.LoadGlobal();
	}

	/// <summary>
	/// True while the game that runs is the main menu's demo, not a player's game.
	/// </summary>
	public static bool IsMenuDemo;

	/// <summary>
	/// The folder the game keeps its own files in (saves, screenshots), made on first use.
	/// </summary>
	public static string gameDataPath
	{
		get
		{
			string path = Path.Combine(Application.persistentDataPath, "Game");
			Directory.CreateDirectory(path);
			return path;
		}
	}

	/// <summary>
	/// Starts a new game from the description: the main menu closes, the game data is made for a new game
	/// and runs from the next frame on, one game tick a frame, under the game UI.
	/// </summary>
	public static GameData StartGame(GameDesc gameDesc)
	{
		DSPGame.IsMenuDemo = false;
		// The UI turns from the main menu to the loading splash; the game UI opens when the game begins.
		if (UIRoot.instance != null)
		{
			UIRoot.instance.OnGameLoadStart();
			UIRoot.instance.CloseMainMenuUI();
		}
		GameData gameData = new GameData();
		gameData.NewGame(gameDesc);
		GameMain.Begin(gameData);
		return gameData;
	}
}
