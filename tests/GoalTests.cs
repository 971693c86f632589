// The goal logic of a running game: it makes the goals' determinators by class name, ticks them while unfinished, and a group goal completes with its children.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class GoalTests
{
	[Fact]
	public void GroupGoalCompletesWhenItsLastChildIsCompletedAndTheLogicEndsWithTheGame()
	{
		Boot.Start(new[] { "7", "8" });
		GameData data = GameMain.data;
		GoalLogic logic = data.gameLogic.goalLogic;
		Assert.NotNull(logic);
		Assert.Same(data.goalSystem, logic.goalSystem);

		List<string> changes = new List<string>();
		// The stage changes of its own goals (the game plays the goals of its set beside them).
		Action<int, int> watch = (int id, int stage) => { if (id > 9000) changes.Add(id + ":" + (EGoalStage)stage); };
		GoalDeterminator.OnGoalStageChanged_1 += watch;
		try
		{
			GoalDeterminator parent = logic.Register(new GoalData { protoId = 9001, className = "GD_Group", children = new[] { 9002 } });
			GoalDeterminator child = logic.Register(new GoalData { protoId = 9002, className = "GD_GroupDysonSpheres", parent = new[] { 9001 } });
			Assert.IsType<GD_Group>(parent);
			Assert.IsType<GD_GroupDysonSpheres>(child);
			Assert.True(parent.inited && child.inited);
			Assert.True(child.goalData.customSyncStars);
			Assert.Same(child, logic.Determinator(9002));
			Assert.Null(logic.Register(new GoalData { protoId = 9003, className = "NoSuchGoal" }));

			StandInHost.RunFrames(3);
			Assert.Equal(EGoalStage.Incomplete, parent.goalData.curStage);
			Assert.True(parent.isInitedAndNotFinished);

			child.Complete();
			Assert.True(logic.IsGoalComplete(9002));
			Assert.False(logic.IsGoalComplete(9001));
			Assert.NotNull(child.broadcastMessageParams[10]);
			((GD_Group)child).ForceComplete();
			Assert.True(logic.IsGoalComplete(9001));
			Assert.False(parent.isInitedAndNotFinished);
			Assert.Equal(new[] { "9002:Completed", "9001:Completed" }, changes);

			GameMain.End();
			Assert.Null(data.gameLogic);
			StandInHost.RunFrames(2);
			Assert.Null(logic.goalSystem);
		}
		finally
		{
			GoalDeterminator.OnGoalStageChanged_1 -= watch;
		}
	}
}
