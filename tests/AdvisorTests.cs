// The advisor of a running game: its logic made by the game UI, ticked with the game, and the tip records in the history.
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
		AdvisorLogic logic = UIRoot.instance.uiGame.advisorLogic;
		Assert.NotNull(logic);
		Assert.Same(GameMain.data, logic.gameData);
		Assert.IsType<ADV_AssemblerNoRecipe>(logic.determinators[0]);
		Assert.Same(logic, logic.determinators[0].advisorLogic);

		AdvisorWaitDeterminator waiting = new AdvisorWaitDeterminator();
		waiting.id = 42;
		waiting.OnInit();
		Assert.Same(logic, waiting.advisorLogic);
		logic.determinators[waiting.id] = waiting;
		List<int> raised = new List<int>();
		logic.onRandomTip += raised.Add;
		waiting.waitTick = 5;
		waiting.willUnlock = true;
		StandInHost.RunFrames(3);
		Assert.Empty(raised);
		StandInHost.RunFrames(5);
		Assert.Equal(new[] { 42 }, raised);
		Assert.False(waiting.willUnlock);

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
}
