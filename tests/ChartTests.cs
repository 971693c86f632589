// The dashboard's charts (warning, astro transport, tech, vein group, monitor) show what the running game holds.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class ChartTests
{
	/// <summary>
	/// The helper finds or creates the plan for the type and filters and places it at cell (0,0) of
	/// the first dashboard page. It then opens the dashboard through the game menu's button2 and
	/// runs one frame so the dashboard fills its chart pool.
	/// </summary>
	private static T OpenWithChart<T>(EStatPlanType type, int[] filters) where T : UIChart
	{
		bool created;
		StatPlan plan = GameMain.data.statistics.charts.CreateOrFindStatPlan(type, filters, out created);
		Vector2Int cell = Vector2Int.zero;
		GameMain.data.statistics.charts.dashboardLayout.pages[0].AddChart(plan, ref cell, 0);
		UIDriver.Click(GameObject.Find("UIRunner/uiRoot/uiGame/gameMenu/button2"));
		StandInHost.RunFrames(1);
		// The chart returned is the pooled one that has data and this plan as its base, cast to
		// the type the caller asked for.
		return (T)UIRoot.instance.uiGame.dashboard.chartPool.Find(c => c.chartData != null && c.basePlan == plan);
	}

	[Fact]
	public void ABuildingWithoutPowerRaisesAWarningThatTheWarningChartShowsUntilItHasPower()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.localPlanet.factory;
		int entityId = factory.AddEntityData(new EntityData { protoId = 2303 });
		// The consumer belongs to no power network. After a frame, the warning system holds a
		// no-power warning for the entity, and the chart's tip names the building.
		int consumerId = factory.powerSystem.NewConsumerComponent(factory, entityId, 1000);
		UIChartWarning chart = OpenWithChart<UIChartWarning>(EStatPlanType.Warning, null);
		StandInHost.RunFrames(1);
		WarningSystem system = GameMain.data.warningSystem;
		int id = system.FindWarning(factory.index, entityId, WarningSystem.kNoPowerSignalId);
		Assert.NotEqual(0, id);
		Assert.Equal("Warning Assembling machine Mk.I", chart.warningTipText.text);

		// Giving the consumer network 1 clears the warning within two frames and empties the tip.
		factory.powerSystem.consumerPool[consumerId].networkId = 1;
		StandInHost.RunFrames(2);
		Assert.Equal(0, system.FindWarning(factory.index, entityId, WarningSystem.kNoPowerSignalId));
		Assert.Equal("", chart.warningTipText.text);
	}

	[Fact]
	public void TrafficRegisteredOnThePlanetInATickReachesTheTotalsThatTheAstroTransportChartShows()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		int planetId = GameMain.localPlanet.id;
		UIChartAstroTransport chart = OpenWithChart<UIChartAstroTransport>(EStatPlanType.AstroTransport, new[] { planetId, 1101 });
		// Before any traffic is recorded, the chart shows its empty tip.
		Assert.True(chart.emptyTip.activeSelf);

		// A tick as the game runs it: the registers are cleared, the transport registers, the totals take the counts.
		GameStatData statistics = GameMain.data.statistics;
		for (int tick = 1; tick <= 2; tick++)
		{
			// Each tick gets its own time past the current gameTick. Two ticks of 5 in and 2 out
			// add up to the totals 10 and 4.
			long time = GameMain.data.gameTick + tick;
			statistics.PrepareTick(time);
			statistics.traffic.RegisterPlanetInputStat(planetId, 1101, 5);
			statistics.traffic.RegisterPlanetOutputStat(planetId, 1101, 2);
			statistics.GameTickStats(time);
		}
		StandInHost.RunFrames(1);
		Assert.False(chart.emptyTip.activeSelf);
		Assert.Equal("10", chart.countText0.text);
		Assert.Equal("4", chart.countText1.text);
	}

	[Fact]
	public void TheShieldChartShowsTheFieldOfItsPlanetAndAWarningWhileItHasNone()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.localPlanet.factory;
		UIChartPlanetATField chart = OpenWithChart<UIChartPlanetATField>(EStatPlanType.PlanetATField, new[] { GameMain.localPlanet.id });
		Assert.True(chart.warningGroup.activeSelf);

		// The pool is read at planet index + 1, so an array of length index + 2 holds exactly that
		// slot.
		factory.defenseSystem.fPool = new PlanetATField[factory.planet.index + 2];
		factory.defenseSystem.fPool[factory.planet.index + 1] = new PlanetATField { currentEnergy = 1500000, energyCap = 6000000 };
		StandInHost.RunFrames(1);
		Assert.False(chart.warningGroup.activeSelf);
		// 1500000 of 6000000 shows as 1.5 and 6, and 1500000 / 6000000 gives the 25% fill.
		Assert.Equal("1.5", chart.energyText.text);
		Assert.Equal("6", chart.energyMaxText.text);
		Assert.Equal("25%", chart.fillRatioText.text);
	}

	[Fact]
	public void TheTechChartShowsTheCurrentResearchsProgressAndItsTimeLeftFromTheHashesOfTheLastTicks()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		GameHistoryData history = GameMain.history;
		// The first locked tech that needs hashes is set a quarter done and becomes the current
		// research.
		int techId = history.techStates.First(p => !p.Value.unlocked && p.Value.hashNeeded > 0).Key;
		TechState state = history.techStates[techId];
		state.hashUploaded = state.hashNeeded / 4;
		history.techStates[techId] = state;
		history.currentTech = techId;
		// The mecha's lab researches nothing of its own.
		history.techSpeed = 0;
		UIChartTech chart = OpenWithChart<UIChartTech>(EStatPlanType.Tech, null);
		// 5 hashes uploaded each tick, over more than the 300 ticks the statistics keep: 300 a second.
		for (int i = 0; i < 305; i++)
		{
			GameMain.data.statistics.techHashedThisFrame = 5;
			StandInHost.RunFrames(1);
		}

		Assert.True(chart.researchingTechGroupGo.activeSelf);
		float fill = (float)state.hashUploaded / state.hashNeeded;
		// The progress bar's width is the uploaded fraction times 384.
		Assert.Equal(fill * 384f, chart.techProgressImage.rectTransform.rect.width, 3);
		Assert.Equal(300.0, chart.statPlan.averageSpeed, 6);
		// The ETA is the hashes left divided by 300 per second, times 60. For example, 1000 hashes
		// left give 1000 / 300 * 60 = 200.
		Assert.Equal((long)((state.hashNeeded - state.hashUploaded) / 300.0 * 60.0), chart.statPlan.etaFromNow);

		state.hashUploaded = state.hashNeeded;
		history.techStates[techId] = state;
		StandInHost.RunFrames(1);
		// Once the tech is fully uploaded, the next frame hides the research group.
		Assert.False(chart.researchingTechGroupGo.activeSelf);
		// Done, the chart shows the upload speed of the last second.
		Assert.Equal("300s", chart.uploadSpeedText.text);
	}

	[Fact]
	public void WithoutResearchTheTechChartHasNoTimeLeft()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		GameMain.history.currentTech = 0;
		UIChartTech chart = OpenWithChart<UIChartTech>(EStatPlanType.Tech, null);
		StandInHost.RunFrames(1);
		// With no current tech, speedFromNow stays null and the speed text shows two dashes.
		Assert.Null(chart.statPlan.speedFromNow);
		Assert.False(chart.researchingTechGroupGo.activeSelf);
		Assert.Equal("－－", chart.uploadSpeedText.text);
	}

	[Fact]
	public void TheVeinGroupChartShowsTheAmountLeftInItsGroupAsItsVeinsAreMined()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetRaw raw = GameMain.localPlanet.data;
		int group = raw.veinPool[1].groupIndex;
		UIChartVeinGroup chart = OpenWithChart<UIChartVeinGroup>(EStatPlanType.VeinGroup, new[] { GameMain.localPlanet.id, group });
		// The expected amount sums every vein in use that shares the group: slots 1 up to
		// veinCursor, with slot 0 skipped.
		long amount = raw.veinPool.Take(raw.veinCursor).Skip(1).Where(v => v.groupIndex == group).Sum(v => (long)v.amount);
		Assert.Equal(amount.ToString(), chart.reservationText.text);

		// Taking 10 from one vein of the group lowers the shown amount by 10 after a frame.
		raw.veinPool[1].amount -= 10;
		StandInHost.RunFrames(1);
		Assert.Equal((amount - 10).ToString(), chart.reservationText.text);
	}

	[Fact]
	public void TheMonitorChartReadsTheProductionOfItsItem()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		UIChartSingleMonitor chart = OpenWithChart<UIChartSingleMonitor>(EStatPlanType.SingleMonitor, new[] { GameMain.localPlanet.id, 0 });
		GameData data = GameMain.data;
		int index = GameMain.localPlanet.factory.index;
		long time = data.gameTick + 1;
		data.statistics.PrepareTick(time);
		// During one prepared tick the factory registers 4 of the monitor item produced and 1
		// consumed. The chart then reads a throughput of 4.
		data.statistics.production.factoryStatPool[index].productRegister[UIChartSingleMonitor.kMonitorItemId] = 4;
		data.statistics.production.factoryStatPool[index].consumeRegister[UIChartSingleMonitor.kMonitorItemId] = 1;
		data.statistics.GameTickStats(time);
		StandInHost.RunFrames(1);
		Assert.Equal(4.0, chart.dataView.throughput);
		Assert.Equal(0.8f, chart.dataView.throughputFill, 4);
	}

	[Fact]
	public void TheStorageChartCountsTheItemsInTheGridsOfItsStorage()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		UIChartSingleStorage chart = OpenWithChart<UIChartSingleStorage>(EStatPlanType.SingleStorage, new[] { GameMain.localPlanet.id, 1 });
		StorageComponent package = GameMain.mainPlayer.package;
		package.AddItem(1001, 7, 0, out _);
		// Pointing the plan's grid storage at the player's package makes the chart read that
		// package. The throughput is the sum of counts over the package's first size grids.
		chart.statPlan.gridStorage = package;
		StandInHost.RunFrames(1);
		Assert.Equal(package.GetItemCount(1001), chart.statPlan.itemFill[1001].count);
		Assert.Equal((double)package.grids.Take(package.size).Sum(g => g.count), chart.dataView.throughput);
	}
}
