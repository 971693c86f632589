// The research queue on the HUD (its nodes, clicks, pause and resume), the game menu's research tip of a new game,
// the tutorial window's entries and texts, the advisor's tip for an assembler with no recipe, and the lab window's modes.
using System;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class ResearchQueueTests
{
	private const string Tree = "UIRunner/uiRoot/uiGame/techTree/graphGroup0/";
	private const string Queue = "UIRunner/uiRoot/uiGame/researchQueue/";
	/// <summary>
	/// A "#2" suffix on this path selects the second node clone with the same name.
	/// </summary>
	private const string Node = Queue + "nodeParentTrans/nodePrefab(Clone)";

	[Fact]
	public void QueueShowsTheQueuedTechsAndItsClicksTakeOutOpenPauseAndResume()
	{
		Boot.Start(new[] { "42", "16" });
		GameHistoryData history = GameMain.history;
		Assert.DoesNotContain(Node, Run("frames 2", "screen"));
		// Key T opens and closes the tech tree; enqueueing 1002 also queues its pre-tech 1001
		// ahead of it, so the queue shows two nodes.
		string screen = Run("key T", "click " + Tree + "tech1002/enqueueButton", "key T", "frames 60", "screen");
		Assert.Contains(Node + "/indexText: 1", screen);
		Assert.Contains(Node + "#2/indexText: 2", screen);
		UIResearchQueue queue = UIRoot.instance.uiGame.researchQueue;
		Assert.True(queue.nodes[0].progressImage.fillAmount > 0f);

		// Pause clears the current tech to 0 but keeps the queue, so over 60 frames no hashes are
		// added to 1001 and the tip reads research done.
		Run("click " + Queue + "pauseButton");
		Assert.Equal(0, history.currentTech);
		long hashes = history.techStates[1001].hashUploaded;
		Run("frames 60");
		Assert.Equal(hashes, history.techStates[1001].hashUploaded);
		Assert.Contains("gameMenu/techTip/text: research done", Run("screen"));
		// Resume makes 1001 the current tech again, and its hashes grow.
		Run("click " + Queue + "resumeButton", "frames 60");
		Assert.Equal(1001, history.currentTech);
		Assert.True(history.techStates[1001].hashUploaded > hashes);

		// A right-click on the second node takes 1002 out of the queue, leaving 1001 followed by
		// an empty slot.
		screen = Run("rclick " + Node + "#2/button", "frames 1", "screen");
		Assert.Equal(new[] { 1001, 0 }, history.techQueue[0..2]);
		Assert.DoesNotContain(Node + "#2/indexText", screen);

		// A left-click on a node opens the tech tree with that node's tech selected.
		Run("click " + Node + "/button");
		UITechTree techTree = UIRoot.instance.uiGame.techTree;
		Assert.True(techTree.active);
		Assert.Equal(1001, techTree._selected.techProto.ID);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void TakingATechOutOfTheQueueTakesOutTheQueuedTechsThatNeedIt()
	{
		Boot.Start(new[] { "42", "16" });
		GameHistoryData history = GameMain.history;
		Run("frames 2", "key T", "click " + Tree + "tech1002/enqueueButton", "key T", "frames 2");
		Assert.Equal(new[] { 1001, 1002 }, history.techQueue[0..2]);
		// Taking out 1001 also takes out 1002, which needs it, so the queue empties and nothing is
		// researched.
		string screen = Run("rclick " + Node + "/button", "frames 1", "screen");
		Assert.Equal(new[] { 0, 0 }, history.techQueue[0..2]);
		Assert.Equal(0, history.currentTech);
		Assert.DoesNotContain(Node, screen);
		Assert.Contains("gameMenu/techTip/text: research done", screen);
	}

	[Fact]
	public void NewGameShowsOnlyItsOwnResearchInTheGameMenusTip()
	{
		Boot.Start(new[] { "42", "16" });
		Assert.Contains("gameMenu/techTip/text: Basic machines-researching",
			Run("frames 2", "key T", "click " + Tree + "tech1001/startButton", "key T", "frames 60", "screen"));
		// Esc menu button5 leads back to the main menu, where a new game is started; the tip must
		// not carry over the old game's research.
		string screen = Run("key Escape", "click UIRunner/uiRoot/uiGame/escMenu/button5", "frames 2",
			"click UIRunner/uiRoot/uiMainMenu/newGameButton", "click UIRunner/uiRoot/galaxySelect/startButtonRect", "frames 10", "screen");
		Assert.DoesNotContain("Basic machines-researching", screen);
		Assert.Contains("gameMenu/techTip/text: research done", screen);
	}

	[Fact]
	public void TutorialWindowListsItsEntriesByNameAndShowsTheTextOfTheOneChosen()
	{
		Boot.Start(new[] { "42", "16" });
		const string Window = "UIRunner/uiRoot/uiGame/tutorialWindow/";
		string screen = Run("frames 130", "key F1", "frames 2", "screen");
		Assert.Contains(Window + "entryList/m_ContentPanel/item_0: Basic operation", screen);
		Assert.Contains(Window + "preText: Move with the mouse and the keys.", screen);
		screen = Run("frames 60", "click " + Window + "entryList/m_ContentPanel/item_0", "screen");
		Assert.Contains(Window + "preText: Move with the mouse and the keys.", screen);
		Assert.Equal(1001, UIRoot.instance.uiGame.tutorialWindow.tutorialId);
		// Closing the window with F1 records the shown tutorial in the game's preferences.
		Run("key F1", "frames 2");
		Assert.Contains(1001, GameMain.data.preferences.tutorialShowing);
	}

	[Fact]
	public void AssemblerLeftWithoutRecipeBringsUpItsAdvisorTip()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		InHand(2303);
		// Only hovering with the assembler in hand does not raise the tip; placing it and waiting
		// 60 frames does.
		Assert.DoesNotContain("assembling machine has no recipe", Run("mouse 960 540", "frames 1", "screen"));
		string screen = Run("key Mouse0", "frames 60", "screen");
		Assert.Contains("advisorTip/tipText: An assembling machine has no recipe: pick one for it to make.", screen);
	}

	[Fact]
	public void LabMakesMatricesOfTheItemsItsButtonsPutInAndAModeSwitchGivesItsItemsBack()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 3");
		InHand(2901);
		const string Window = "UIRunner/uiRoot/uiGame/windowTrans/labWindow/";
		Assert.Contains(Window + "stateText: production mode",
			Run("mouse 960 540", "key Mouse0", "key Mouse1", "key Mouse0", "frames 4", "screen"));
		Assert.Contains(Window + "stateText: production mode Research cube", Run("click " + Window + "productButton", "frames 1", "screen"));
		StorageComponent package = GameMain.mainPlayer.package;
		int inc;
		package.AddItem(1301, 2, 0, out inc);
		package.AddItem(1201, 1, 0, out inc);
		// The two item buttons move the circuit boards and gears into the lab; both circuit boards
		// leave the package.
		string screen = Run("click " + Window + "itemButton", "click " + Window + "itemButton#2", "frames 1", "screen");
		Assert.Contains(Window + "itemButton/itemCountText: Circuit board 1", screen);
		Assert.Contains(Window + "itemButton#2/itemCountText: Gear 0", screen);
		Assert.Equal(0, package.GetItemCount(1301));
		Assert.Contains(Window + "productCountText: Research cube 1 (0/180)", Run("frames 180", "screen"));
		// One cube is made in 180 frames; with the gear count at 0, another 180 frames leave the
		// count at one.
		Assert.Contains(Window + "productCountText: Research cube 1 (0/180)", Run("frames 180", "screen"));

		// Back to research: the circuit board served and the cube made go back to the package.
		Assert.Contains(Window + "stateText: research mode", Run("click " + Window + "backButton", "frames 1", "screen"));
		// Slot 1 of the lab pool holds the one lab placed.
		LabComponent lab = GameMain.localPlanet.factory.factorySystem.labPool[1];
		Assert.True(lab.researchMode);
		Assert.Equal(1, package.GetItemCount(1301));
		Assert.Equal(1, package.GetItemCount(6001));
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
