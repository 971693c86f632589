// The HUD's tools in a running game: the UPS tool's speed buttons, the trash panel's clear button, the game
// menu's detail-function buttons and the options' multithreading settings.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

/// <summary>
/// Each test boots a new game with the arguments "42" and "8" and runs two frames so that the game
/// UI exists before any click. It ends with GameMain.End and two more frames. The shared "boot"
/// collection keeps xUnit from running these tests in parallel with the other tests that boot the
/// same static game.
/// </summary>
[Collection("boot")]
public class HudToolTests
{
	[Fact]
	public void UpsToolsIncreaseButtonDoublesTheTicksPerFrame()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		// Each click raises the speed one step. The drop from 2.0x to 1.9x below shows that a step
		// is 0.1, so ten clicks take 1.0x up to the 2.0x shown next.
		for (int i = 0; i < 10; i++)
		{
			Run("click UIRunner/uiRoot/uiGame/upsTool/simSpeedIncreaseButton");
		}
		Assert.Contains("upsTool/simSpeedValueText: 2.0x", Run("screen"));
		// At 2.0x each frame advances two game ticks, so five frames add 10 to gameTick.
		long tick = GameMain.gameTick;
		Run("frames 5");
		Assert.Equal(tick + 10, GameMain.gameTick);

		// The bound: no faster than twice; the decrease button slows it again.
		Run("click UIRunner/uiRoot/uiGame/upsTool/simSpeedIncreaseButton");
		// An eleventh click leaves simSpeedMultiple at 2.0, compared to six decimal places. So the
		// cap holds in the game description itself and not only in the displayed text.
		Assert.Equal(2.0, GameMain.data.gameDesc.simSpeedMultiple, 6);
		Run("click UIRunner/uiRoot/uiGame/upsTool/simSpeedDecreaseButton");
		Assert.Contains("upsTool/simSpeedValueText: 1.9x", Run("screen"));
		// Resets the target multiplier before the game ends, so the 1.9x set here is not left for
		// later tests.
		UPSAdjuster.ResetTargetSimMul();
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void ClearButtonEmptiesTheTrashThatAFullPackageThrew()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		player.TryAddItemToPackage(1001, player.package.size * 100, 0, false);
		// With the last argument true, the 7 items that no longer fit are thrown rather than kept.
		// The call reports 0 added, and the trash system holds them as one pile.
		Assert.Equal(0, player.TryAddItemToPackage(1101, 7, 0, true));
		// The count text updates only after a frame. The pile sits at index 1 of trashObjPool.
		Assert.Contains("trashPanel/countText: 1/64", Run("frames 1", "screen"));
		Assert.Equal(7, GameMain.data.trashSystem.trashObjPool[1].itemCount);

		Assert.Contains("trashPanel/countText: 0/64", Run("click UIRunner/uiRoot/uiGame/trashPanel/clearButton", "screen"));
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void DetailButtonsOpenTheirPanelsTheVeinsShowTheLocalVeinGroupsAndModifiedPowerClicksRunClean()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		// One click opens the vein detail, which lists the planet's vein groups as cloned nodes.
		// The check looks for the node of the type of veinPool[1] followed by " x".
		string screen = Run("click UIRunner/uiRoot/uiGame/gameMenu/dfVeinButton", "screen");
		PlanetRaw raw = GameMain.localPlanet.data;
		Assert.Contains("veinDetail/contentTrans/nodePrefab(Clone)/infoText: " + VeinData.GetEnumString(raw.veinPool[1].type) + " x", screen);
		// A second click on the same button closes the panel, so no veinDetail row is left on
		// screen.
		Assert.DoesNotContain("veinDetail/", Run("click UIRunner/uiRoot/uiGame/gameMenu/dfVeinButton", "screen"));
		Assert.Contains("[guide]", Run("click UIRunner/uiRoot/uiGame/gameMenu/dfGuideButton", "screen"));
		Assert.Contains("[combatUI]", Run("click UIRunner/uiRoot/uiGame/gameMenu/dfDefenseButton", "screen"));

		// Ctrl and Shift clicks go over the local factory's entity signs.
		Run("key LeftControl", "click UIRunner/uiRoot/uiGame/gameMenu/dfPowerButton");
		Run("key LeftShift", "click UIRunner/uiRoot/uiGame/gameMenu/dfPowerButton");
		// After both modified clicks, entitySignPool still matches entityPool in length.
		Assert.Equal(GameMain.localPlanet.factory.entityPool.Length, GameMain.localPlanet.factory.entitySignPool.Length);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void OptionsMultithreadingButtonOpensItsSettingsWindow()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		// buttonS opens the option window, and its multithreadingComp4 opens the advanced
		// multithreading window.
		string screen = Run("click UIRunner/uiRoot/uiGame/gameMenu/buttonS", "click UIRunner/uiRoot/uiGame/optionWindow/multithreadingComp4", "screen");
		Assert.Contains("[multithreadingAdvancedSettingWindow]", screen);
		Run("click UIRunner/uiRoot/uiGame/optionWindow/multithreadingAdvancedSettingWindow/closeButton");
		// The close button deactivates the window rather than only hiding its text from the screen
		// dump.
		Assert.False(UIRoot.instance.uiGame.optionWindow.multithreadingAdvancedSettingWindow.active);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
