// The advisor of a running game: its logic made by the game UI, ticked with the game, and the tip records in the
// history; its event channel: determinators subscribed to event codes on the bus raise their tips when the event is published.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class AdvisorTests
{
	[Fact]
	public void WaitingAdvisorTipIsRaisedWhenItsWaitRunsOutAndTheTipRecordIsKept()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(3);
		// The logic is read from the game UI after the first frames, and works on the same
		// GameData as GameMain.
		AdvisorLogic logic = UIRoot.instance.uiGame.advisorLogic;
		Assert.NotNull(logic);
		Assert.Same(GameMain.data, logic.gameData);
		Assert.IsType<ADV_AssemblerNoRecipe>(logic.determinators[2]);
		Assert.Same(logic, logic.determinators[2].advisorLogic);

		// A determinator built by hand finds the logic in OnInit, and is ticked only once it is
		// stored in the table under its id.
		AdvisorWaitDeterminator waiting = new AdvisorWaitDeterminator();
		waiting.id = 42;
		waiting.OnInit();
		Assert.Same(logic, waiting.advisorLogic);
		logic.determinators[waiting.id] = waiting;
		List<int> raised = new List<int>();
		logic.onRandomTip += raised.Add;
		// With a wait of 5 ticks, nothing is raised after 3 frames; after 5 more the tip is raised
		// once through onRandomTip and willUnlock is cleared.
		waiting.waitTick = 5;
		waiting.willUnlock = true;
		StandInHost.RunFrames(3);
		Assert.Empty(raised);
		StandInHost.RunFrames(5);
		Assert.Equal(new[] { 42 }, raised);
		Assert.False(waiting.willUnlock);

		// Finished and used are kept apart: marking the tip used sets Read to 1 in its history
		// record, and a tip never touched, such as 43, still counts as not finished.
		Assert.True(logic.AdvisorTipNotFinished(42));
		Assert.False(logic.AdvisorTipUsed(42));
		logic.SetAdvisorTipFinished(42);
		logic.SetAdvisorTipUsed(42);
		Assert.False(logic.AdvisorTipNotFinished(42));
		Assert.True(logic.AdvisorTipUsed(42));
		Assert.Equal(1, GameMain.data.history.tutorialTips[42].Read);
		Assert.True(logic.AdvisorTipNotFinished(43));

		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void AdvisorDeterminatorsRaiseTheirTipsFromPublishedEventCodes()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(3);
		AdvisorLogic logic = UIRoot.instance.uiGame.advisorLogic;
		List<int> raised = new List<int>();
		logic.onRandomTip += raised.Add;

		// This one is never put in the table, yet its subscription alone is enough for the
		// published code to raise tip 50.
		ADV_GameStart start = new ADV_GameStart();
		start.id = 50;
		start.OnInit();
		start.OnRegEvent();
		ADV_OnBuild onBuild = new ADV_OnBuild();
		onBuild.id = 51;
		onBuild.tarItemId = 2001;
		onBuild.OnInit();
		logic.determinators[onBuild.id] = onBuild;
		onBuild.OnRegEvent();
		onBuild.waitTick = 4;

		EventBus.Publish(3100u);
		Assert.Equal(new[] { 50 }, raised);
		Assert.True(start.enabled);

		// An event whose item is not tarItemId leaves the determinator off; the matching item
		// turns it on and starts its wait.
		EventBus.Publish(2105u, 1, 1101, 7);
		Assert.False(onBuild.enabled);
		EventBus.Publish(2105u, 1, 2001, 8);
		Assert.True(onBuild.enabled);
		Assert.True(onBuild.willUnlock);
		// Its wait of 4 has not run out after two frames; four more frames raise tip 51 after 50.
		StandInHost.RunFrames(2);
		Assert.Equal(new[] { 50 }, raised);
		StandInHost.RunFrames(4);
		Assert.Equal(new[] { 50, 51 }, raised);

		// Once both are unsubscribed, publishing the same code neither turns start back on nor
		// raises a tip.
		start.OnUnregEvent();
		onBuild.OnUnregEvent();
		start.enabled = false;
		EventBus.Publish(3100u);
		Assert.False(start.enabled);
		Assert.Equal(new[] { 50, 51 }, raised);

		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
