// The game UI from the start: a new game replaces the main menu with the game UI and its menu, the game menu's
// buttons open the game's windows, its random tips pop, and the main menu's buttons open theirs.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class GameMenuTests
{
	private const string GameMenu = "UIRunner/uiRoot/uiGame/gameMenu/";

	private const string MainMenu = "UIRunner/uiRoot/uiMainMenu/";

	[Fact]
	public void NewGameFromTheStartShowsTheGameUIWithItsMenuInPlaceOfTheMainMenu()
	{
		Boot.Start(new[] { "42", "16" });
		string screen = Run("frames 3", "screen");
		UIRoot root = UIRoot.instance;
		Assert.False(root.uiMainMenu.active);
		Assert.True(root.uiGame.active);
		Assert.True(root.uiGame.gameMenu.active);
		Assert.Same(GameMain.data, root.uiGame.gameData);
		Assert.Contains("[gameMenu]", screen);
		Assert.DoesNotContain("[uiMainMenu]", screen);
		// The starmap is closed: its camera does not run.
		Assert.False(root.uiGame.starmap.screenCameraController.isActiveAndEnabled);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void GameMenuButtonsToggleTheirWindowsOneAtATime()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		UIGame game = UIRoot.instance.uiGame;
		Assert.Contains("[techTree]", Run("click " + GameMenu + "button3", "screen"));
		Assert.True(game.techTree.active);
		Run("click " + GameMenu + "button5");
		Assert.True(game.statWindow.active);
		Assert.False(game.techTree.active);
		Run("click " + GameMenu + "button5");
		Assert.False(game.statWindow.active);
		Run("click " + GameMenu + "buttonS");
		Assert.True(game.optionWindow.active);
		Run("click " + GameMenu + "button4");
		Assert.True(game.mechaWindow.active);
		Assert.False(game.optionWindow.active);
		Run("click " + GameMenu + "button0");
		Assert.True(game.productInfo.active);
		// The Dyson editor is not in the UI yet: its button only shuts the open window.
		Run("click " + GameMenu + "button1");
		Assert.Null(game.WinActive1);
	}

	[Fact]
	public void MainMenuButtonsOpenTheirWindowsStartAGameAndQuit()
	{
		Boot.Start(new string[0]);
		Run("frames 1");
		UIRoot root = UIRoot.instance;
		Assert.Contains("[optionWindow]", Run("click " + MainMenu + "optionsButton", "screen"));
		Run("click " + MainMenu + "loadGameButton", "click " + MainMenu + "creditsButton", "click " + MainMenu + "updatelogButton");
		Assert.True(root.loadGameWindow.active);
		Assert.True(root.creditsScreen.active);
		Assert.True(root.updateHistoryWindow.active);

		Run("click " + MainMenu + "newGameButton", "click UIRunner/uiRoot/galaxySelect/startButtonRect", "frames 2");
		Assert.True(GameMain.isRunning);
		Assert.Equal(64, GameMain.data.galaxy.starCount);
		Assert.False(root.uiMainMenu.active);
		Assert.True(root.uiGame.active);

		root.uiMainMenu.Open();
		Run("click " + MainMenu + "exitButton", "frames 30");
		Assert.True(StandInHost.QuitRequested);
	}

	[Fact]
	public void FreedMenusLetGoOfTheirButtons()
	{
		Boot.Start(new[] { "7", "8" });
		Run("frames 2");
		UIRoot root = UIRoot.instance;
		root.uiGame.gameMenu._Free();
		root.uiGame.gameMenu.gameObject.SetActive(true);
		Run("click " + GameMenu + "button3", "click " + GameMenu + "dfVeinButton");
		Assert.False(root.uiGame.techTree.active);

		// A detail-function button, heard through a relay, is let go of as well: a new init hears it once.
		root.uiGame.gameMenu._Open();
		Run("click " + GameMenu + "buttonS");
		Assert.True(root.uiGame.optionWindow.active);
		Run("click " + GameMenu + "dfSignButton");
		Assert.False(root.uiGame.optionWindow.active);
		Assert.True(root.uiGame.signPanel.active);

		root.uiMainMenu.Open();
		root.uiMainMenu._Free();
		root.uiMainMenu.gameObject.SetActive(true);
		Run("click " + MainMenu + "optionsButton");
		Assert.False(root.optionWindow.active);
	}

	[Fact]
	public void TrashPanelCountsTheRunningGamesTrashAndItsClearButtonEmptiesIt()
	{
		Boot.Start(new[] { "42", "16" });
		TrashSystem trash = GameMain.data.trashSystem;
		trash.trashObjPool[1] = new TrashObject { item = 1001, itemCount = 5 };
		trash.trashObjPool[2] = new TrashObject { item = 1002, itemCount = 1 };
		trash.trashCursor = 3;
		Assert.Contains("trashPanel/countText: 2/64", Run("frames 2", "screen"));

		UIRoot.instance.uiGame.trashPanel.OnClearButtonClick(0);
		Assert.Contains("trashPanel/countText: 0/64", Run("frames 1", "screen"));
	}

	[Fact]
	public void FpsStatOfTheGameUIShowsTheRunningGamesTickRate()
	{
		Boot.Start(new[] { "42", "16" });
		string screen = Run("frames 10", "screen");
		Assert.Contains("uiFpsStat/fpsTextComp: FPS: ", screen);
		Assert.Contains("UPS: 60.00(60.0/60.0/60.0)", screen);
		GameMain.isTimeFreeze = true;
		try
		{
			Assert.Contains("UPS: 0.00(0.0/60.0/60.0)", Run("frames 2", "screen"));
		}
		finally
		{
			GameMain.isTimeFreeze = false;
		}
	}

	// The game menu's random tips: hidden when the menu opens, a tip pops after its delay, and a click on it shows
	// its title and text.
	[Fact]
	public void ARandomTipPopsAfterItsDelayAndItsClickShowsItsTitleAndText()
	{
		Boot.Start(new[] { "42", "16" });
		string tip = "click " + GameMenu + "randTipButton0/bodyButton";
		Assert.DoesNotContain("UIMessageBox", Run("frames 5", tip, "screen"));
		string screen = Run("frames 130", tip, "screen");
		Assert.Contains("UIMessageBox/title: " + "701".Translate(), screen);
		Assert.Contains("UIMessageBox/message: " + "700".Translate(), screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
