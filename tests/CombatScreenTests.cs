// Combat on screen: in a combat game the radar and the space guide show the local star's hive, and a combat game
// started from the galaxy select plays the combat cutscene's scenes one after another before the player takes over.
using GALRIDOR;
using UnityEngine;
using Xunit;
using static Tests.Lines;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class CombatScreenTests
{
	[Fact]
	public void TheRadarAndTheSpaceGuideShowTheLocalStarsHiveInACombatGame()
	{
		// The third argument, "combat", starts a combat game. Five frames pass before the screen
		// is read.
		Boot.Start(new[] { "42", "16", "combat" });
		string screen = Run("frames 5", "screen");
		EnemyDFHiveSystem hive = GameMain.data.spaceSector.dfHives[GameMain.localStar.index];
		Assert.Contains("spaceGuide/entryPrefab(Clone)#9/nameText: Zorcorhel hive", screen);
		Assert.Contains("[guidePanel]", screen);
		// Assert.Single also checks that the radar holds only this one guide entry, the hive's.
		UIRadarMapGuideEntry entry = Assert.Single(UIRoot.instance.uiGame.radarMap.guideEntries);
		Assert.True(entry.active);
		Assert.Equal(ERadarMapGuideType.DFHive, entry.guideType);
		Assert.Equal(hive.hiveAstroId, entry.objId);
		Assert.Same(UIRoot.instance.uiGame.radarMap.guidePanel.transform, entry.transform.parent);
	}

	[Fact]
	public void ACombatGameFromTheGalaxySelectPlaysTheCutsceneScenesInOrderThenThePlayerTakesOver()
	{
		Boot.Start(new string[0]);
		// With no arguments the game boots to the main menu. The error count is taken first, so
		// only errors raised from here on fail the test.
		int errors = StandInHost.ErrorCount;
		Run("frames 2", "click UIRunner/uiRoot/uiMainMenu/newGameButton", "click UIRunner/uiRoot/galaxySelect/darkFogToggle/toggle", "click UIRunner/uiRoot/galaxySelect/startButtonRect");
		UICombatCutscene cutscene = UIRoot.instance.combatCutscene;
		CutsceneExecutor[] scenes = cutscene.director.scenes;
		Assert.True(GameMain.data.gameDesc.combatSettings.enabled);
		Assert.True(cutscene.active);
		Assert.Same(GameMain.mainPlayer.controller, cutscene.director.controller);
		Assert.Same(scenes[0], GameMain.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor);
		Assert.DoesNotContain("advisorTip", Run("screen"));
		for (int i = 1; i < scenes.Length; i++)
		{
			// Within each 125 frames the previous scene goes inactive and the next becomes active.
			Run("frames 125");
			Assert.False(scenes[i - 1].active);
			Assert.True(scenes[i].active);
		}
		// 130 frames after the last scene, the cutscene is over, the controller holds no executor,
		// and the advisor tip shows.
		Run("frames 130");
		Assert.False(cutscene.active);
		Assert.Null(GameMain.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor);
		Assert.Equal(errors, StandInHost.ErrorCount);
		Assert.Contains("advisorTip/tipText: Mecha online.", Run("screen"));
	}
}
