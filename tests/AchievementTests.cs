// The achievement logic of a running game: its determinators are registered at the start, ticked each frame and freed at the end.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

/// <summary>
/// Each test starts and ends the one static game through Boot and GameMain, so the tests of this
/// collection share that state.
/// </summary>
[Collection("boot")]
public class AchievementTests
{
	/// <summary>
	/// Records each time handed to OnGameTick, in order, so the test can see which ticks reached it
	/// and when they stopped.
	/// </summary>
	private class TickCountingAchievement : AchievementDeterminator
	{
		public List<long> ticks = new List<long>();

		public override void OnGameTick(long time)
		{
			this.ticks.Add(time);
		}
	}

	[Fact]
	public void AchievementDeterminatorsAreRegisteredTickedAndFreedWithTheGame()
	{
		Boot.Start(new[] { "7", "8" });
		GameData data = GameMain.data;
		AchievementLogic logic = data.gameLogic.achievementLogic;
		Assert.True(logic.active);
		Assert.IsType<ACH_TravelToAnotherStar>(logic.determinators[1003]);
		Assert.True(logic.determinators[1003].isChecking);

		// A determinator added at run time is given the logic and is then ticked with the game:
		// from tick t, three frames deliver t+1, t+2 and t+3.
		logic.AddAchievementDeterminator<TickCountingAchievement>(9001);
		TickCountingAchievement counter = (TickCountingAchievement)logic.determinators[9001];
		Assert.Same(logic, counter.achievementLogic);
		long tick = GameMain.gameTick;
		StandInHost.RunFrames(3);
		Assert.Equal(new[] { tick + 1, tick + 2, tick + 3 }, counter.ticks);

		// While disabled it gets no ticks, so the count stays at 3; resetting its achievement lets
		// it be ticked again, and one more frame makes it 4.
		counter.Disable();
		StandInHost.RunFrames(2);
		Assert.Equal(3, counter.ticks.Count);
		logic.NotifyResetAchievement(9001);
		StandInHost.RunFrames(1);
		Assert.Equal(4, counter.ticks.Count);

		// Ending the game frees every determinator and leaves the logic inactive.
		GameMain.End();
		Assert.Empty(logic.determinators);
		Assert.False(logic.active);
	}

	[Fact]
	public void WalkingOnTheGroundWithLowCoreEnergyCountsTowardsItsAchievement()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		Assert.Equal(EMovementState.Walk, player.movementState);
		ACH_WalkWithLowEnergy walk = (ACH_WalkWithLowEnergy)GameMain.data.gameLogic.achievementLogic.determinators[6006];
		// OnGameTick is called here directly rather than by a frame, with the player already
		// walking and core energy set to a tenth of its cap; a tick 700 after unlockTick then
		// gives val 100.
		walk.percent = 0.5;
		player.mecha.coreEnergy = player.mecha.coreEnergyCap * 0.1;
		walk.OnGameTick(walk.unlockTick + 700L);
		Assert.Equal(100L, walk.val);
		GameMain.End();
	}
}
