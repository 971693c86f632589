// What a new game plays and records as the player goes: its goals, achievements and milestones, the advisor's
// and the warnings' windows, and the abnormality checks that leave the galaxy as it was made.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

/// <summary>
/// xUnit runs the tests of one collection one at a time; each test here boots a game of its own.
/// </summary>
[Collection("boot")]
public class ProgressTests
{
	[Fact]
	public void AGoalDoneStaysTickedInThePanelAWhileAndTheLabsGoalIsDoneOnceResearchGoesIntoItsTech()
	{
		Boot.Start(new[] { "42", "8" });
		const string Goals = "goalPanel/groupContent/uiGoalInfoEntryPrefab(Clone)";
		const string Recipe = "click UIRunner/uiRoot/uiGame/productInfo/recipeEntryTemplate(Clone)";
		// After 30 frames the first goal is shown, and the labs goal does not appear yet.
		string screen = Run("frames 30", "screen");
		Assert.Contains(Goals + "/nameText: Research basic machines", screen);
		Assert.DoesNotContain("Put research labs in the queue", screen);

		// The labs tech queued behind the basic machines, and two iron ingots and a copper ingot replicated for a
		// circuit board, which the basic machines unlock.
		screen = Run("key T", "click UIRunner/uiRoot/uiGame/techTree/graphGroup0/tech1002/enqueueButton", "key T", "key P", Recipe, Recipe, Recipe + "#2", "frames 1260", "screen");
		GoalLogic goals = GameMain.data.gameLogic.goalLogic;
		Assert.True(goals.IsGoalComplete(1204));
		Assert.Contains(Goals + "/nameText: Research basic machines", screen);
		Assert.DoesNotContain("Put research labs in the queue", screen);

		// The board replicated, the research of the labs takes it: the goal is done before the tech unlocks.
		screen = Run("key P", "key P", "frames 1", Recipe + "#4", "frames 100", "screen");
		Assert.Contains(Goals + "#2/nameText: Put research labs in the queue", screen);
		Assert.True(goals.IsGoalComplete(1681));
		// Goal 1681 completes while tech 1002 is still locked.
		Assert.False(GameMain.history.TechUnlocked(1002));
		// After 200 more frames the labs goal's entry leaves the panel.
		Assert.DoesNotContain("Put research labs in the queue", Run("frames 200", "screen"));
	}

	[Fact]
	public void AchievementUnlocksWhenItsEventIsRaisedAndIsInTheSave()
	{
		Boot.Start(new[] { "42", "8" });
		Program.Run("frames 2", TextWriter.Null);
		// The keys are copied first, so the loop does not enumerate techStates while UnlockTech
		// works on it.
		foreach (int techId in new System.Collections.Generic.List<int>(GameMain.history.techStates.Keys))
		{
			GameMain.history.UnlockTech(techId);
		}
		// Two frames let the achievement be raised and its popup appear.
		Program.Run("frames 2", TextWriter.Null);
		Assert.True(GameMain.data.achievementSystem.IsLocalAchievementUnlocked(6002));
		Assert.Contains("achievementPopup(Clone)/title: All technologies", Run("screen"));
		// Only the raised achievement unlocks; 6005 stays locked.
		Assert.False(GameMain.data.achievementSystem.IsLocalAchievementUnlocked(6005));

		Assert.True(GameSave.SaveCurrentGame("achievements"));
		// The unlock comes back from the save, not from a re-check.
		Assert.True(GameSave.LoadCurrentGame("achievements"));
		Assert.True(GameMain.data.achievementSystem.IsLocalAchievementUnlocked(6002));
	}

	[Fact]
	public void MilestoneOfItsBuildingIsRecordedAndSaved()
	{
		Boot.Start(new[] { "42", "8" });
		Program.Run("frames 2", TextWriter.Null);
		MilestoneLogic logic = GameMain.data.gameLogic.milestoneLogic;
		Assert.IsType<MST_OnBuild>(logic.determinators[2]);
		Assert.IsType<MST_UseBlueprint>(logic.determinators[4]);
		// A build of item 2201 alone does not unlock milestone 2; the build of 2303 that follows
		// does, on the current tick.
		logic.NotifyOnBuild(GameMain.localPlanet.id, 2201, 1);
		Assert.False(GameMain.data.milestoneSystem.MilestoneUnlocked(2));
		logic.NotifyOnBuild(GameMain.localPlanet.id, 2303, 2);
		Assert.True(GameMain.data.milestoneSystem.MilestoneUnlocked(2));
		Assert.Equal(GameMain.gameTick, GameMain.data.milestoneSystem.GetMilestone(2).unlockTick);
		Program.Run("click UIRunner/uiRoot/uiGame/gameMenu/button5", TextWriter.Null);
		Program.Run("click UIRunner/uiRoot/uiGame/windowTrans/statWindow/horMilUIBtn", TextWriter.Null);
		Program.Run("frames 1", TextWriter.Null);
		// The statistics window's milestone panel lists the unlocked milestone's text.
		Assert.Contains("uiGame/windowTrans/statWindow/milestonePanelUI/milestoneText: First power | First assembler", Run("screen"));

		Assert.True(GameSave.SaveCurrentGame("milestones"));
		Assert.True(GameSave.LoadCurrentGame("milestones"));
		Assert.True(GameMain.data.milestoneSystem.MilestoneUnlocked(2));
		// After the load, determinator 2 of the already unlocked milestone is not inited again,
		// and milestone 3 stays locked.
		Assert.False(GameMain.data.gameLogic.milestoneLogic.determinators[2].inited);
		Assert.False(GameMain.data.milestoneSystem.MilestoneUnlocked(3));
	}

	[Fact]
	public void AdvisorTipShowsTheTipsRaisedThroughOnRandomTip()
	{
		Boot.Start(new[] { "42", "8" });
		Program.Run("frames 3", TextWriter.Null);
		Assert.Contains("uiGame/advisorTip/tipText: Mecha online.", Run("screen"));
		Assert.True(UIRoot.instance.uiGame.advisorLogic.determinators[1].enabled);

		// Raising a random tip with 999 leaves no pending request and does not change the shown
		// tip.
		UIRoot.instance.uiGame.advisorLogic.NotifyOnRandomTip(999);
		Program.Run("frames 1", TextWriter.Null);
		Assert.Empty(UIRoot.instance.uiGame.advisorTip.requests);
		Assert.Contains("uiGame/advisorTip/tipText: Mecha online.", Run("screen"));
	}

	[Fact]
	public void TutorialTipEntryOpensTheTutorialWindowOnItsTutorial()
	{
		Boot.Start(new[] { "42", "8" });
		// After 150 frames the tutorial tip shows an entry to click.
		Program.Run("frames 150", TextWriter.Null);
		StringWriter w = new StringWriter();
		Program.Run("click UIRunner/uiRoot/uiGame/tutorialTip/entryPrefab(Clone)/nameText", w);
		Program.Run("frames 2", TextWriter.Null);
		string screen = Run("screen");
		Assert.Contains("[tutorialWindow]", screen);
		Assert.Contains("uiGame/tutorialWindow/titleText: Basic operation", screen);
		// The window opens on the tutorial of the first shown tip entry.
		Assert.Equal(UIRoot.instance.uiGame.tutorialTip.entryShowed[0].tutorialId, UIRoot.instance.uiGame.tutorialWindow.tutorialId);
	}

	[Fact]
	public void BroadcastWarningWindowShowsAnAssemblerBuiltWithNoPowerUntilItHasPower()
	{
		// An assembler of the start package, built at the mouse, is on no power network.
		Boot.Start(new[] { "42", "16" });
		Program.Run("frames 3", TextWriter.Null);
		InHand(2303);
		Run("mouse 960 540", "key Mouse0", "frames 2");
		PlanetFactory factory = GameMain.localPlanet.factory;
		// The entity built last sits at entityCursor - 1, and its power consumer id is read from
		// it.
		int consumerId = factory.entityPool[factory.entityCursor - 1].powerConId;
		Assert.Contains("uiGame/broadcastWarningWindow/entryPrefab(Clone)/text: Warning Assembling machine Mk.I", Run("screen"));

		// Network 1 is written into the consumer, and two frames later the warning is gone.
		factory.powerSystem.consumerPool[consumerId].networkId = 1;
		Program.Run("frames 2", TextWriter.Null);
		Assert.DoesNotContain("Assembling machine Mk.I", Run("screen"));
	}

	[Fact]
	public void ADismantledBuildingsWarningGoesWithIt()
	{
		Boot.Start(new[] { "42", "16" });
		Program.Run("frames 3", TextWriter.Null);
		InHand(2303);
		Assert.Contains("uiGame/broadcastWarningWindow/entryPrefab(Clone)/text: Warning Assembling machine Mk.I", Run("mouse 960 540", "key Mouse0", "frames 2", "screen"));
		// The mouse stays at 960 540, so the last Mouse0 lands where the assembler was built.
		Assert.DoesNotContain("broadcastWarningWindow/entryPrefab(Clone)/text", Run("key Mouse1", "key X", "key Mouse0", "frames 2", "screen"));
	}

	[Fact]
	public void BirthStarKeepsTheLuminosityTheGalaxyWasMadeWith()
	{
		Boot.Start(new[] { "42", "8" });
		StarData star = GameMain.data.galaxy.StarById(GameMain.data.galaxy.birthStarId);
		double luminosity = star.luminosity;
		Program.Run("frames 100", TextWriter.Null);
		// The luminosity must be exactly equal after 100 frames.
		Assert.Equal(luminosity, star.luminosity);
	}
}
