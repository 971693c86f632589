// Tutorials: the tutorial logic unlocks a tutorial at its second and raises its tip; the tutorial window lists what history has unlocked.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class TutorialTests
{
	[Fact]
	public void TutorialUnlockedAtItsSecondShowsItsTipAndIsListedByTheWindow()
	{
		// uiGame is read before any frame runs. After two frames tutorial 1001 is still locked and
		// no tip is shown.
		Boot.Start(new[] { "42", "16" });
		UIGame uiGame = UIRoot.instance.uiGame;
		StandInHost.RunFrames(2);
		Assert.False(GameMain.history.CheckTutorial(1001));
		Assert.Empty(uiGame.tutorialTip.entryShowed);

		// After 130 more frames tutorial 1001 is unlocked, 1002 is not, and exactly one tip entry
		// is shown.
		StandInHost.RunFrames(130);
		Assert.True(GameMain.history.CheckTutorial(1001));
		Assert.False(GameMain.history.CheckTutorial(1002));
		UITutorialTipEntry entry = Assert.Single(uiGame.tutorialTip.entryShowed);
		Assert.Equal(1001, entry.tutorialId);
		Assert.Equal("Basic operation", entry.nameText.text);
		Assert.True(entry.gameObject.activeInHierarchy);

		uiGame.OpenTutorialWindow();
		Assert.True(uiGame.tutorialWindow.active);
		// The window's data and its list items each hold only that tutorial's name. After two
		// frames the window shows tutorial 1001.
		Assert.Equal(new[] { "Basic operation" }, uiGame.tutorialWindow.entryList.data);
		Assert.Equal(new[] { "Basic operation" }, uiGame.tutorialWindow.entryList.Items.Select(x => x.text_data));
		StandInHost.RunFrames(2);
		Assert.Equal(1001, uiGame.tutorialWindow.tutorialId);
	}

	[Fact]
	public void BlueprintGoalIsQueuedByAPasteAndCompletedByTheNext()
	{
		Boot.Start(new[] { "42", "16" });
		StandInHost.RunFrames(2);
		// Registers a GD_UseBlueprint goal with proto 9101; the pastes below move it through its
		// stages.
		GoalDeterminator goal = GameMain.data.gameLogic.goalLogic.Register(new GoalData { protoId = 9101, className = "GD_UseBlueprint" });
		Player player = GameMain.mainPlayer;
		BlueprintData blueprint = UIBlueprintHelper.CreateBlueprintBase();
		// An empty blueprint with no buildings; one frame runs before the paste tool is read.
		blueprint.buildings = new BlueprintBuilding[0];
		player.controller.OpenBlueprintPasteMode(blueprint, "");
		StandInHost.RunFrame();
		BuildTool_BlueprintPaste tool = player.controller.actionBuild.blueprintPasteTool;
		// With allOk unset, Paste returns false and the goal stays Incomplete. allOk is set before
		// each paste that should succeed: the first success queues the goal and the next completes
		// it.
		Assert.False(tool.Paste());
		Assert.Equal(EGoalStage.Incomplete, goal.goalData.curStage);
		tool.allOk = true;
		Assert.True(tool.Paste());
		Assert.Equal(EGoalStage.Queued, goal.goalData.curStage);
		tool.allOk = true;
		tool.Paste();
		Assert.Equal(EGoalStage.Complete, goal.goalData.curStage);
		GameMain.End();
	}
}
