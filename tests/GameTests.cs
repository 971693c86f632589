// The game model: a new game from the start, its tick and its statistics.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class GameTests
{
	/// <summary>
	/// StartGame passes the seed and star count to Boot.Start as its string arguments and returns
	/// the game data that GameMain then holds.
	/// </summary>
	private static GameData StartGame(int seed, int starCount)
	{
		Boot.Start(new string[] { seed.ToString(), starCount.ToString() });
		return GameMain.data;
	}

	[Fact]
	public void NewGameFromTheStartPutsThePlayerOnTheBirthPlanetAndTicksOnceAFrame()
	{
		GameData data = StartGame(42, 16);
		Assert.True(GameMain.isRunning);
		Assert.Equal(16, data.galaxy.starCount);
		PlanetData birth = data.galaxy.PlanetById(data.galaxy.birthPlanetId);
		Assert.NotNull(birth);
		Assert.Same(data.mainPlayer, GameMain.mainPlayer);
		Assert.Same(birth, GameMain.localPlanet);
		Assert.Same(birth, data.mainPlayer.planetData);

		long tick = GameMain.gameTick;
		StandInHost.RunFrames(60);
		// Sixty frames advance gameTick by exactly 60, so the game ticks once per frame.
		Assert.Equal(tick + 60, GameMain.gameTick);
		GameMain.End();
		StandInHost.RunFrames(2);
		// After End and two more frames, gameTick is back at 0.
		Assert.Equal(0L, GameMain.gameTick);
	}

	/// <summary>
	/// TickCountingTutorial records every time value it receives, so the test can check both how
	/// often it was ticked and with which ticks.
	/// </summary>
	private class TickCountingTutorial : TutorialDeterminator
	{
		public List<long> ticks = new List<long>();

		public override void OnGameTick(long time)
		{
			this.ticks.Add(time);
		}
	}

	[Fact]
	public void DeterminatorRegisteredWithTheGameLogicGetsOnGameTickOnceAFrame()
	{
		GameData data = StartGame(7, 8);
		TutorialLogic logic = data.gameLogic.tutorialLogic;
		TickCountingTutorial determinator = new TickCountingTutorial();
		// The determinator goes into the tutorial logic's table under 901 before Init, which then
		// binds it to the game logic and marks it inited.
		logic.determinators[901] = determinator;
		determinator.Init(data, 901, new long[0]);
		Assert.Same(data.gameLogic, determinator.gameLogic);
		Assert.True(determinator.inited);

		long tick = GameMain.gameTick;
		StandInHost.RunFrames(5);
		// The five recorded times are the five ticks that follow the one read before the frames,
		// one per frame.
		Assert.Equal(new[] { tick + 1, tick + 2, tick + 3, tick + 4, tick + 5 }, determinator.ticks);
		GameMain.End();
		Assert.Null(data.gameLogic);
		StandInHost.RunFrames(2);
		// Once End has cleared gameLogic, later frames add no ticks and the count stays at 5.
		Assert.Equal(5, determinator.ticks.Count);
	}

	[Fact]
	public void StatisticsCountIncomesAndTechHashesOverTenFrames()
	{
		GameData data = StartGame(7, 8);
		GameStatData stat = data.statistics;
		stat.ItemIncome(1101, 3);
		stat.ItemIncome(1101, 4);
		// Two incomes of the same item add up: 3 + 4 = 7.
		Assert.Equal(7L, stat.itemIncomes[1101]);
		for (int i = 0; i < 12; i++)
		{
			stat.techHashedThisFrame = i;
			stat.RecordTechHashed();
		}
		// The values 0 to 11 are recorded one after another, yet the ten-frame total is 2 + … + 11
		// = 65, so only the last ten are kept. Each RecordTechHashed call also resets
		// techHashedThisFrame to 0.
		Assert.Equal(2 + 3 + 4 + 5 + 6 + 7 + 8 + 9 + 10 + 11, stat.techHashedFor10Frames);
		Assert.Equal(0, stat.techHashedThisFrame);
	}
}
