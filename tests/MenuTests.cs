// The menus around a game: the galaxy select that starts one, the Esc menu with its save and load windows, the
// options and the credits.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class MenuTests
{
	/// <summary>
	/// Path prefix of the galaxy select window's controls, as they appear in screen lines.
	/// </summary>
	private const string Select = "UIRunner/uiRoot/galaxySelect/";

	private const string Load = "UIRunner/uiRoot/loadGameWindow/";

	[Fact]
	public void GalaxyStartedFromATypedSeedHasThatSeedStarCountAndModes()
	{
		// With no arguments no game starts, and the first frame shows the main menu.
		Boot.Start(new string[0]);
		Run("frames 1", "click UIRunner/uiRoot/uiMainMenu/newGameButton");
		Assert.False(UIRoot.instance.uiMainMenu.active);
		string shown = UIRoot.instance.galaxySelect.gameDesc.clusterSeedInput;
		// "12ab" is not all digits, so the seed input keeps the value it already showed.
		Assert.Contains(Select + "seedInput: " + shown, Run("type " + Select + "seedInput 12ab", "screen"));
		string screen = Run("type " + Select + "seedInput 1234", "type " + Select + "starCountSlider 40", "screen");
		// The seed is shown padded to eight digits: 1234 reads "00001234".
		Assert.Contains(Select + "seedInput: 00001234", screen);
		Assert.Contains(Select + "starCountText: 40", screen);
		// The dark fog toggle turns on combat settings and the sandbox toggle turns on sandbox
		// tools, as the asserts below check.
		Run("click " + Select + "darkFogToggle/toggle", "click " + Select + "sandboxToggle/toggle", "click " + Select + "startButtonRect", "frames 2");
		Assert.True(GameMain.isRunning);
		Assert.Equal(1234, GameMain.data.gameDesc.galaxySeed);
		Assert.Equal(40, GameMain.data.galaxy.starCount);
		Assert.True(GameMain.data.gameDesc.combatSettings.enabled);
		Assert.True(GameMain.sandboxToolsEnabled);
		Assert.False(UIRoot.instance.galaxySelect.active);
	}

	[Fact]
	public void ASecondGameListsItsOwnStarsInTheSpaceGuide()
	{
		Boot.Start(new[] { "42", "16" });
		// The Esc menu's button5 ends the game and returns to the main menu, from which a second
		// game with seed 7 is started.
		Run("frames 3", "key Escape", "click UIRunner/uiRoot/uiGame/escMenu/button5", "frames 2", "click UIRunner/uiRoot/uiMainMenu/newGameButton",
			"type " + Select + "seedInput 7", "click " + Select + "startButtonRect", "frames 3");
		// The trailing newline makes the star's name match a whole screen line, not a prefix of a
		// longer name.
		Assert.Contains("uiGame/spaceGuide/entryPrefab(Clone)/nameText: " + GameMain.localStar.displayName + "\n", Run("screen"));
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void SaveMadeFromTheEscMenuLoadsBackFromTheLoadWindow()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 20", "key Escape");
		// After 20 frames the played time shown in the Esc menu is still zero.
		Assert.Contains("escMenu/stateText: 0:00:00:00", Run("screen"));
		// Saving with an empty name is refused, so the save window stays open.
		Run("click UIRunner/uiRoot/uiGame/escMenu/button2", "type UIRunner/uiRoot/saveGameWindow/nameInput", "click UIRunner/uiRoot/saveGameWindow/saveButton");
		Assert.True(UIRoot.instance.saveGameWindow.active);
		Run("type UIRunner/uiRoot/saveGameWindow/nameInput escmenu", "click UIRunner/uiRoot/saveGameWindow/saveButton");
		Assert.True(GameSave.SaveExist("escmenu"));
		long tick = GameMain.gameTick;
		// The tick is read right after the save; 30 more frames pass, and loading the save must
		// bring the clock back to it.
		Run("frames 30", "key Escape", "click UIRunner/uiRoot/uiGame/escMenu/button3", "click " + Load + "scrollContentRect/escmenu/button", "click " + Load + "loadButton");
		Assert.Equal(tick, GameMain.gameTick);
		Assert.Equal(42, GameMain.data.gameDesc.galaxySeed);
		Assert.False(UIRoot.instance.loadGameWindow.active);
		Assert.True(UIRoot.instance.uiGame.active);

		// Button5 of the Esc menu ends the game and shows the main menu.
		Run("key Escape", "click UIRunner/uiRoot/uiGame/escMenu/button5");
		Assert.False(GameMain.isRunning);
		Assert.True(UIRoot.instance.uiMainMenu.active);
	}

	[Fact]
	public void LoadWindowRefusesWhatIsNoSaveFiltersAsTypedAndCancelCloses()
	{
		Boot.Start(new string[0]);
		// A text file written at a save's path is listed by the load window under its file name,
		// though it is not a save.
		File.WriteAllText(GameSave.SavePath("notasave"), "no save");
		Run("frames 1", "click UIRunner/uiRoot/uiMainMenu/loadGameButton");
		string screen = Run("type " + Load + "scrollContentRect/filterInput notas", "screen");
		Assert.Contains("notasave/nameText", screen);
		// The filter "notas" leaves only this entry.
		Assert.Single(UIRoot.instance.loadGameWindow.entries);
		// Loading it shows the translated tip and keeps the window open.
		Assert.Contains("UIRealtimeTip/text: " + "请选择存档".Translate(), Run("click " + Load + "scrollContentRect/notasave/button", "click " + Load + "loadButton", "screen"));
		Assert.True(UIRoot.instance.loadGameWindow.active);
		Run("click " + Load + "cancelButton");
		Assert.False(UIRoot.instance.loadGameWindow.active);
	}

	[Fact]
	public void OptionAppliedIsReadBackAfterARestartAndAReboundKeyAnswers()
	{
		const string Options = "UIRunner/uiRoot/optionWindow/";
		Boot.Start(new[] { "42", "16" });
		// Volume 0.3 is shown as 30 in the volume's text.
		Run("frames 2", "key Escape", "click UIRunner/uiRoot/uiGame/escMenu/button4", "type " + Options + "musicVolumeComp 0.3");
		string screen = Run("click " + Options + "keyScrollContentRect/打开科技树/inputUIButton", "key J", "screen");
		Assert.Contains(Options + "musicVolumeComp1: 30", screen);
		Assert.Contains(Options + "keyScrollContentRect/打开科技树/keyText: J", screen);
		// After apply, J opens the tech tree, so the key entry's new binding is live.
		Run("click " + Options + "applyButton", "key J");
		Assert.True(UIRoot.instance.uiGame.techTree.active);

		// A second boot with no game reads the global options saved by apply.
		Boot.Start(new string[0]);
		Assert.Equal(0.3f, DSPGame.globalOption.musicVolume);
		// Cancel drops the typed 0.8, so the saved value and the reopened window both keep 0.3.
		Run("frames 1", "click UIRunner/uiRoot/uiMainMenu/optionsButton", "type " + Options + "musicVolumeComp 0.8", "click " + Options + "cancelButton");
		Assert.Equal(0.3f, DSPGame.globalOption.musicVolume);
		Assert.Contains(Options + "musicVolumeComp1: 30", Run("click UIRunner/uiRoot/uiMainMenu/optionsButton", "screen"));
		// Defaults are restored and saved so that later boots do not start with volume 0.3 and the
		// rebound key.
		DSPGame.globalOption.SetDefault();
		DSPGame.globalOption.FreeKeys();
		DSPGame.globalOption.SaveGlobal();
	}

	[Fact]
	public void CreditsShowTheirPagesAndCloseAtTheEndOrOnEscapeAsTheUpdateLogDoes()
	{
		Boot.Start(new string[0]);
		UIRoot root = UIRoot.instance;
		Assert.Contains("creditsScreen/page0/text0: Credits", Run("frames 1", "click UIRunner/uiRoot/uiMainMenu/creditsButton", "screen"));
		// Over 2000 frames the credits reach their end and close on their own.
		Run("frames 2000");
		Assert.False(root.creditsScreen.active);
		Run("click UIRunner/uiRoot/uiMainMenu/creditsButton", "key Escape");
		Assert.False(root.creditsScreen.active);
		// The Escape that closes the update log must not also open the Esc menu.
		Run("click UIRunner/uiRoot/uiMainMenu/updatelogButton", "key Escape");
		Assert.False(root.updateHistoryWindow.active);
		Assert.False(root.uiGame.escMenu.active);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
