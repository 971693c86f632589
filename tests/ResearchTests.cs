// Research from the tech tree: the nodes' buttons queue or start a tech, the mecha's lab researches the current
// tech each tick and unlocks it, the refusals, and the history kept in a save.
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class ResearchTests
{
	private const string Tree = "UIRunner/uiRoot/uiGame/techTree/graphGroup0/";

	[Fact]
	public void QueuedTechIsResearchedOverTicksUnlocksAndTheNextStarts()
	{
		Boot.Start(new[] { "42", "16" });
		string screen = Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button3", "screen");
		Assert.Contains(Tree + "tech1002/titleText: Research labs", screen);
		// Tech 1002 needs 1800 hashes and five circuit boards and is still locked at the start.
		Assert.Contains(Tree + "tech1002/hashValueText: 1800 H  Circuit board x5", screen);
		Assert.Contains(Tree + "tech1002/researchingText: locked", screen);
		GameHistoryData history = GameMain.history;
		int unlocked = 0;
		// The handler keeps the last unlocked ID and is removed in finally, so a failed assertion
		// does not leave it on GameMain for later tests.
		Action<int> onUnlocked = id => unlocked = id;
		GameMain.onTechUnlocked += onUnlocked;
		try
		{
			// Enqueueing 1002 puts its pre-tech 1001 first; 1001 reaches 50% after 600 frames, so
			// the next 600 frames finish it.
			screen = Run("click " + Tree + "tech1002/enqueueButton", "frames 600", "screen");
			Assert.Equal(new[] { 1001, 1002 }, history.techQueue[0..2]);
			Assert.Contains(Tree + "tech1001/percentText: 50%", screen);
			Assert.Contains("gameMenu/techTip/text: Basic machines-researching 50%", screen);
			screen = Run("frames 600", "screen");
		}
		finally
		{
			GameMain.onTechUnlocked -= onUnlocked;
		}
		Assert.Equal(1001, unlocked);
		Assert.True(history.TechUnlocked(1001));
		// Unlocking 1001 also unlocks recipe 50, and the queue moves on to 1002 at 0%.
		Assert.True(history.RecipeUnlocked(50));
		Assert.Equal(1002, history.currentTech);
		Assert.Contains(Tree + "tech1001/researchingText: unlocked", screen);
		Assert.Contains("gameMenu/techTip/text: Research labs-researching 0%", screen);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void ResearchTakesTheTechsItemsFromThePackageAndWaitsWithoutThem()
	{
		Boot.Start(new[] { "42", "16" });
		GameHistoryData history = GameMain.history;
		history.UnlockTech(1001);
		// Tech 1001 is unlocked and the speed raised so that 1002 can be started directly and
		// finished within 20 frames.
		history.techSpeed = 100;
		Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button3", "click " + Tree + "tech1002/startButton", "frames 5");
		Assert.Equal(1002, history.currentTech);
		// With no circuit boards in the package, five frames add no hashes.
		Assert.Equal(0L, history.techStates[1002].hashUploaded);
		StorageComponent package = GameMain.mainPlayer.package;
		package.AddItem(1301, 6, 0, out int _);
		Run("frames 20");
		Assert.True(history.TechUnlocked(1002));
		// Of the six boards added, the tech takes five and leaves one.
		Assert.Equal(1, package.GetItemCount(1301));
	}

	[Fact]
	public void LockedPreTechsAndAnUnlockedTechAreRefused()
	{
		Boot.Start(new[] { "42", "16" });
		GameHistoryData history = GameMain.history;
		// Starting 1002 while its pre-tech 1001 is locked is refused and nothing becomes current.
		string screen = Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button3", "click " + Tree + "tech1002/startButton", "screen");
		Assert.Contains("UIRealtimeTip/text: Its pre-techs are locked", screen);
		Assert.Equal(0, history.currentTech);
		history.UnlockTech(1001);
		// Once 1001 is unlocked, enqueueing it is refused and the queue stays empty.
		screen = Run("frames 200", "click " + Tree + "tech1001/enqueueButton", "screen");
		Assert.Contains("UIRealtimeTip/text: The tech is already unlocked", screen);
		Assert.Equal(0, history.techQueue[0]);
	}

	[Fact]
	public void GameSavedAfterAnUnlockLoadsWithItUnlockedAndItsQueue()
	{
		Boot.Start(new[] { "42", "16" });
		GameHistoryData history = GameMain.history;
		history.UnlockTech(1001);
		// Five circuit boards are exactly what 1002 needs, so it can research before and after the
		// save.
		GameMain.mainPlayer.package.AddItem(1301, 5, 0, out int _);
		Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button3", "click " + Tree + "tech1002/enqueueButton", "frames 10");
		// Quitting writes the last-exit save that the continue button loads back after the next
		// boot.
		StandInHost.Quit();

		Boot.Start(new string[0]);
		Run("frames 2");
		GameMain.End();
		string screen = Run("click UIRunner/uiRoot/uiMainMenu/continueButton", "frames 1", "click UIRunner/uiRoot/uiGame/gameMenu/button3", "screen");
		Assert.NotSame(history, GameMain.history);
		history = GameMain.history;
		Assert.True(history.TechUnlocked(1001));
		Assert.True(history.RecipeUnlocked(50));
		Assert.Equal(1002, history.currentTech);
		Assert.Equal(1002, history.techQueue[0]);
		// Ten frames' hashes at the save; the loaded game, with the saved package, researches on for its few frames.
		Assert.InRange(history.techStates[1002].hashUploaded, 10L, 14L);
		Assert.Contains(Tree + "tech1001/researchingText: unlocked", screen);
	}
}
