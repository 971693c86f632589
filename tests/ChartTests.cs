// The dashboard's warning and astro transport charts show what the game holds.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class ChartTests
{
	private static T OpenWithChart<T>(EStatPlanType type, int[] filters) where T : UIChart
	{
		bool created;
		StatPlan plan = GameMain.data.statistics.charts.CreateOrFindStatPlan(type, filters, out created);
		Vector2Int cell = Vector2Int.zero;
		GameMain.data.statistics.charts.dashboardLayout.pages[0].AddChart(plan, ref cell, 0);
		UIDriver.Click(GameObject.Find("UIRunner/uiRoot/uiGame/gameMenu/button2"));
		StandInHost.RunFrames(1);
		return (T)UIRoot.instance.uiGame.dashboard.chartPool.Find(c => c.chartData != null && c.basePlan == plan);
	}

	[Fact]
	public void ABuildingWithoutPowerRaisesAWarningThatTheWarningChartShowsUntilItHasPower()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		PlanetFactory factory = GameMain.localPlanet.factory;
		int entityId = factory.AddEntityData(new EntityData { protoId = 2303 });
		int consumerId = factory.powerSystem.NewConsumerComponent(factory, entityId, 1000);
		UIChartWarning chart = OpenWithChart<UIChartWarning>(EStatPlanType.Warning, null);
		StandInHost.RunFrames(1);
		WarningSystem system = GameMain.data.warningSystem;
		int id = system.FindWarning(factory.index, entityId, WarningSystem.kNoPowerSignalId);
		Assert.NotEqual(0, id);
		Assert.Equal("Warning Assembling machine Mk.I", chart.warningTipText.text);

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
		Assert.True(chart.emptyTip.activeSelf);

		// A tick as the game runs it: the registers are cleared, the transport registers, the totals take the counts.
		GameStatData statistics = GameMain.data.statistics;
		for (int tick = 1; tick <= 2; tick++)
		{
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

		factory.defenseSystem.fPool = new PlanetATField[factory.planet.index + 2];
		factory.defenseSystem.fPool[factory.planet.index + 1] = new PlanetATField { currentEnergy = 1500000, energyCap = 6000000 };
		StandInHost.RunFrames(1);
		Assert.False(chart.warningGroup.activeSelf);
		Assert.Equal("1.5", chart.energyText.text);
		Assert.Equal("6", chart.energyMaxText.text);
		Assert.Equal("25%", chart.fillRatioText.text);
	}
}
