// Saving and loading a game: the save window, the load window, the main menu's continue button (the last-exit
// save made at quit), the auto save, and the refusals of what isn't a save.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class SaveLoadTests
{
	[Fact]
	public void SaveWindowWritesTheRunningGameWithItsHeader()
	{
		Boot.Start(new string[] { "42", "16" });
		StandInHost.RunFrames(30);
		UIRoot.instance.OpenSaveGameWindow();
		UISaveGameWindow window = UIRoot.instance.saveGameWindow;
		UIDriver.Type(window.nameInput.gameObject, "window save");
		Assert.True(UIDriver.Click(window.saveButton.gameObject));
		Assert.False(window.active);
		Assert.True(GameSave.SaveExist("window save"));
		GameSave.ReadHeader("window save", false, out GameSaveHeader header);
		Assert.Equal(30L, header.gameTick);
		Assert.Equal(42, GameSave.LoadGameDesc("window save").galaxySeed);
	}

	[Fact]
	public void LoadedGameHasTheSavedSeedStarsTickPositionHistoryAndPreferences()
	{
		GameData data = StartGame(7, 8);
		StandInHost.RunFrames(20);
		data.preferences.reformBrushSize = 5;
		data.preferences.astroNameOverride[3] = "home";
		Assert.True(GameSave.SaveCurrentGame("slot"));
		VectorLF3 pos = data.mainPlayer.uPosition;
		int techs = data.history.techStates.Count;
		int recipes = data.history.recipeUnlocked.Count;
		StandInHost.RunFrames(10);

		UIRoot.instance.OpenLoadGameWindow();
		UILoadGameWindow window = UIRoot.instance.loadGameWindow;
		UIGameSaveEntry entry = window.entries.Find(e => e.filename == "slot");
		Assert.Equal("slot", entry.nameText.text);
		Assert.False(entry.isCorrupted);
		Assert.True(UIDriver.Click(entry.button.gameObject));
		Assert.Same(entry, window.selected);
		GameMain.instance.LoadSelectedGame(window.selected);
		GameData loaded = GameMain.data;
		Assert.NotSame(data, loaded);
		Assert.Equal(7, loaded.gameDesc.galaxySeed);
		Assert.Equal(8, loaded.galaxy.starCount);
		Assert.Equal(20L, GameMain.gameTick);
		Assert.Equal(pos, loaded.mainPlayer.uPosition);
		Assert.Equal(techs, loaded.history.techStates.Count);
		Assert.Equal(recipes, loaded.history.recipeUnlocked.Count);
		Assert.Equal(5, loaded.preferences.reformBrushSize);
		Assert.Equal("home", loaded.preferences.astroNameOverride[3]);
		StandInHost.RunFrames(1);
		Assert.Equal(21L, GameMain.gameTick);
		// The parts with no Import of their own are made as in a new game.
		Assert.NotNull(loaded.trashSystem);
	}

	[Fact]
	public void ContinueButtonLoadsTheGameSavedAtQuit()
	{
		StartGame(11, 8);
		StandInHost.RunFrames(15);
		StandInHost.Quit();
		Assert.True(GameSave.SaveExist(GameSave.LastExit));

		Boot.Start(new string[0]);
		StandInHost.RunFrames(2);
		GameMain.End();
		Assert.True(UIDriver.Click(UIRoot.instance.uiMainMenu.continueButton.gameObject));
		Assert.True(GameMain.isRunning);
		Assert.Equal(11, GameMain.data.gameDesc.galaxySeed);
		Assert.Equal(15L, GameMain.gameTick);
		Assert.False(UIRoot.instance.uiMainMenu.active);
		Assert.True(UIRoot.instance.uiGame.active);
	}

	[Fact]
	public void AutoSaveSavesOnTheOptionsInterval()
	{
		int interval = DSPGame.globalOption.autoSaveTime;
		try
		{
			StartGame(5, 8);
			DSPGame.globalOption.autoSaveTime = 1;
			File.Delete(GameSave.AutoSave0FullName);
			StandInHost.RunFrames(30);
			Assert.False(File.Exists(GameSave.AutoSave0FullName));
			StandInHost.RunFrames(40);
			Assert.True(File.Exists(GameSave.AutoSave0FullName));
			GameSave.ReadHeader(GameSave.AutoSave0, false, out GameSaveHeader header);
			Assert.InRange(header.gameTick, 60L, 62L);
		}
		finally
		{
			DSPGame.globalOption.autoSaveTime = interval;
		}
	}

	[Fact]
	public void AutoSaveIntervalIsReadBackFromTheSavedOptions()
	{
		Boot.Start(new string[0]);
		GameOption option = DSPGame.globalOption;
		option.autoSaveTime = 120;
		option.SaveGlobal();
		try
		{
			GameOption read = default(GameOption);
			read.LoadGlobal();
			Assert.False(GameOption.newlyCreated);
			Assert.Equal(120, read.autoSaveTime);
			Assert.Equal(option.displayMode, read.displayMode);
		}
		finally
		{
			File.Delete(Path.Combine(GameConfig.gameConfig.rootPath, "options.xml"));
		}
	}

	[Fact]
	public void MissingSaveAndAFileThatIsNotASaveAreRefusedAndTheGameGoesOn()
	{
		GameData data = StartGame(3, 8);
		StandInHost.RunFrames(5);
		Assert.False(GameSave.LoadCurrentGame("no such save"));
		File.WriteAllText(GameSave.SavePath("not a save"), "plain text, not a save");
		Assert.False(GameSave.LoadCurrentGame("not a save"));
		Assert.Same(data, GameMain.data);
		StandInHost.RunFrames(1);
		Assert.Equal(6L, GameMain.gameTick);
	}

	private static GameData StartGame(int seed, int starCount)
	{
		Boot.Start(new string[] { seed.ToString(), starCount.ToString() });
		return GameMain.data;
	}
}
