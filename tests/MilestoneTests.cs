// The milestone logic of a running game: it ticks the determinators that came up and passes the game's events to them.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class MilestoneTests
{
	/// <summary>
	/// Records each tick and built item it is given; ready sets what OnInit returns, and freed
	/// shows that its events were unregistered.
	/// </summary>
	private class WatchingMilestone : MilestoneDeterminator
	{
		public bool ready = true;
		public List<long> ticks = new List<long>();
		public List<int> builtItems = new List<int>();
		public bool freed;

		/// <summary>
		/// A determinator whose OnInit returns false is never ticked, as done.ticks shows.
		/// </summary>
		public override bool OnInit()
		{
			return this.ready;
		}

		public override void OnRegEvent()
		{
			this.gameLogic.milestoneLogic.onBuild += this.OnBuild;
		}

		public override void OnUnregEvent()
		{
			this.gameLogic.milestoneLogic.onBuild -= this.OnBuild;
			this.freed = true;
		}

		public override void OnGameTick(long time)
		{
			this.ticks.Add(time);
		}

		private void OnBuild(int planetId, int itemId, int entityId)
		{
			this.builtItems.Add(itemId);
		}
	}

	[Fact]
	public void MilestoneLogicTicksInitedDeterminatorsAndPassesBuildsUntilTheGameEnds()
	{
		Boot.Start(new[] { "7", "8" });
		GameData data = GameMain.data;
		int planetId = data.galaxy.birthPlanetId;
		MilestoneLogic logic = data.gameLogic.milestoneLogic;
		Assert.Same(data, logic.gameData);

		WatchingMilestone active = new WatchingMilestone();
		WatchingMilestone done = new WatchingMilestone { ready = false };
		// Both are put into slots 1 and 2 by hand, replacing what the logic holds there.
		active.Init(data, 1, new long[0]);
		done.Init(data, 2, new long[0]);
		logic.determinators[1] = active;
		logic.determinators[2] = done;

		long tick = GameMain.gameTick;
		StandInHost.RunFrames(3);
		// One tick per frame, each with the game tick of its frame: from t the ticks are t+1, t+2
		// and t+3.
		Assert.Equal(new[] { tick + 1, tick + 2, tick + 3 }, active.ticks);
		Assert.Empty(done.ticks);

		logic.NotifyOnBuild(planetId, 2001, 5);
		Assert.Equal(new[] { 2001 }, active.builtItems);

		// Ending the game unregisters the determinators and drops the array, so later builds reach
		// no one.
		GameMain.End();
		Assert.True(active.freed);
		Assert.Null(logic.determinators);
		logic.NotifyOnBuild(planetId, 2002, 6);
		Assert.Equal(new[] { 2001 }, active.builtItems);
	}
}
