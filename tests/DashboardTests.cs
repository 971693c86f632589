// The statistics dashboard: it opens from the game UI with the tiles of the game's stat plans, and the production
// statistics that its single-producer chart reads are counted each game tick.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class DashboardTests
{
	/// <summary>
	/// This overload casts the result, since a SingleProducer plan is created as a
	/// SingleProducerStatPlan.
	/// </summary>
	private static SingleProducerStatPlan StartWithPlan(int itemId)
	{
		return (SingleProducerStatPlan)StartWithPlan(EStatPlanType.SingleProducer, itemId);
	}

	private static StatPlan StartWithPlan(EStatPlanType type, int itemId)
	{
		// It boots seed "7" with 8 stars and runs two frames so that GameMain.localPlanet is set.
		// The plan's key is the local planet's id followed by the item id.
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		bool created;
		// If a plan with this key exists it is returned. Whether a new one was made is ignored.
		return GameMain.data.statistics.charts.CreateOrFindStatPlan(type, new[] { GameMain.localPlanet.id, itemId }, out created);
	}

	private static UIChart OpenWithChart(StatPlan plan)
	{
		// AddChart takes the cell by reference, starting from (0, 0).
		Vector2Int cell = Vector2Int.zero;
		GameMain.data.statistics.charts.dashboardLayout.pages[0].AddChart(plan, ref cell, 0);
		UIRoot.instance.uiGame.OnStatButtonClick();
		StandInHost.RunFrames(1);
		// The tile is the first pooled chart holding chart data. It is null if the frame placed
		// none.
		return UIRoot.instance.uiGame.dashboard.chartPool.Find(c => c.chartData != null);
	}

	[Fact]
	public void AChartTileAddedFromAStatPlanIsOnTheDashboardAndGoneAfterThePlanIsRemoved()
	{
		SingleProducerStatPlan plan = StartWithPlan(1101);
		UIDashboard dashboard = UIRoot.instance.uiGame.dashboard;
		UIRoot.instance.uiGame.OnStatButtonClick();
		StandInHost.RunFrames(1);
		Assert.True(dashboard.active);
		// With no chart on the page, the empty tip shows.
		Assert.True(dashboard.emptyTip.gameObject.activeSelf);

		UIStatPlanEntry entry = dashboard.statboard.objectEntryPool.Find(e => e.statPlan == plan);
		// The entry's first chart is focused before its create button is invoked with the button's
		// own data. One frame then places the tile.
		entry.OnFocusChartClick(0);
		entry.createChartBtn.onClick.Invoke(entry.createChartBtn.data);
		StandInHost.RunFrames(1);
		UIChart tile = dashboard.chartPool.Find(c => c.chartData != null);
		Assert.IsType<UIChartSingleProducer>(tile);
		Assert.Same(plan, tile.basePlan);
		Assert.True(tile.gameObject.activeSelf);
		Assert.False(dashboard.emptyTip.gameObject.activeSelf);

		// Deleting asks for confirmation in a message box. Its button at index 1 confirms here,
		// and the next frame releases the tile and the entry.
		entry.delBtn.onClick.Invoke(entry.delBtn.data);
		UIMessageBox box = GameObject.Find("UIMessageBox").GetComponent<UIMessageBox>();
		UIDriver.Click(box.buttons[1].gameObject);
		StandInHost.RunFrames(1);
		Assert.Null(tile.chartData);
		Assert.False(tile.gameObject.activeSelf);
		// Only entries still marked inUse are searched. The deleted entry is no longer among them.
		Assert.DoesNotContain(entry, dashboard.statboard.objectEntryPool.FindAll(e => e.inUse));
	}

	[Fact]
	public void AnItemProducedOnTheLocalPlanetIsCountedAndShownByTheSingleProducerChart()
	{
		SingleProducerStatPlan plan = StartWithPlan(1101);
		GameData data = GameMain.data;
		UIChartSingleProducer chart = (UIChartSingleProducer)OpenWithChart(plan);
		int index = GameMain.localPlanet.factory.index;

		// A tick as the game runs it: the registers are cleared, a building of the local planet's
		// factory counts what it makes and uses, and the statistics take the counts.
		long time = data.gameTick + 1;
		data.statistics.PrepareTick(time);
		// Three made and one used of item 1101 are written into the registers of the factory's
		// slot, which sits at the factory's index in the pool.
		data.statistics.production.factoryStatPool[index].productRegister[1101] = 3;
		data.statistics.production.factoryStatPool[index].consumeRegister[1101] = 1;
		// GameTickStats folds the registers into productStats. Below, total[0] holds the made
		// count and total[1] the used count.
		data.statistics.GameTickStats(time);
		// Two frames let the chart rewrite its text as "made / used", here "3 / 1".
		StandInHost.RunFrames(2);

		ProductStat stat = data.statistics.production.factoryStatPool[index].productStats[1101];
		Assert.Equal(3L, stat.total[0]);
		Assert.Equal(1L, stat.total[1]);
		Assert.Equal("3 / 1", chart.cycleSpeed.text);
	}

	[Fact]
	public void TheAstroStorageChartShowsTheItemStoredOnThePlanetAndCarriedByThePlayer()
	{
		StatPlan plan = StartWithPlan(EStatPlanType.AstroStorage, 1001);
		GameMain.localPlanet.factory.entityStorage.count[1001] = 5;
		// The package may already hold item 1001, so the carried count is read back rather than
		// taken as 7.
		GameMain.mainPlayer.package.AddItem(1001, 7, 0, out _);
		int carried = GameMain.mainPlayer.package.GetItemCount(1001);
		UIChartAstroStorage chart = (UIChartAstroStorage)OpenWithChart(plan);
		StandInHost.RunFrames(1);
		Assert.Equal("5", chart.storageText.text);
		// The total is the 5 in the planet's storage plus everything carried.
		Assert.Equal((5 + carried).ToString(), chart.totalCountText.text);
	}

	[Fact]
	public void ARemovedPlanIsNotFoundAgainAndItsIdIsHandedOutOnce()
	{
		SingleProducerStatPlan plan = StartWithPlan(1101);
		CustomCharts charts = GameMain.data.statistics.charts;
		charts.RemoveStatPlan(plan.id);
		// A second removal of an id already gone is expected to pass without throwing.
		charts.RemoveStatPlan(plan.id);
		bool created;
		StatPlan again = charts.CreateOrFindStatPlan(EStatPlanType.SingleProducer, new[] { GameMain.localPlanet.id, 1101 }, out created);
		StatPlan other = charts.CreateOrFindStatPlan(EStatPlanType.SingleProducer, new[] { GameMain.localPlanet.id, 1102 }, out created);
		Assert.NotSame(plan, again);
		// The new plan is a different object but gets the removed plan's id back. The next plan
		// gets another id, so no id is handed to two live plans.
		Assert.Equal(plan.id, again.id);
		Assert.NotEqual(again.id, other.id);
	}

	[Fact]
	public void AnItemProducedOnTheLocalPlanetShowsInTheStatisticsWindowOpenedFromTheGameMenuAndGoesOnAPlanetWithoutAFactory()
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		GameData data = GameMain.data;
		int index = GameMain.localPlanet.factory.index;
		long time = data.gameTick + 1;
		data.statistics.PrepareTick(time);
		data.statistics.production.factoryStatPool[index].productRegister[1101] = 3;
		data.statistics.production.factoryStatPool[index].consumeRegister[1101] = 1;
		data.statistics.GameTickStats(time);

		// The statistics window opens from the game menu's button5. Two frames let it list its
		// entries.
		UIDriver.Click(GameObject.Find("UIRunner/uiRoot/uiGame/gameMenu/button5"));
		StandInHost.RunFrames(2);
		UIStatisticsWindow window = UIRoot.instance.uiGame.statWindow;
		Assert.True(window.active);
		Assert.Equal(1, window.productEntriesLen);
		UIProductEntry entry = window.productEntries[0];
		Assert.Equal(1101, entry.entryData.itemId);
		Assert.Equal("3", entry.productText.text);
		Assert.Equal("1", entry.consumeText.text);
		Assert.True(entry.gameObject.activeSelf);

		// The first gas planet across all stars is taken, which has no factory, so data.factory
		// becomes null.
		data.ArrivePlanet(data.galaxy.stars.SelectMany(s => s.planets).First(p => p.type == EPlanetType.Gas));
		StandInHost.RunFrames(1);
		Assert.Null(data.factory);
		Assert.False(window.productEntries[0].gameObject.activeSelf);
		// With no factory, the window drops its entries and hides the row it showed.
		Assert.Equal(0, window.productEntriesLen);
	}

	[Fact]
	public void AChartReadBackFromTheChartsDataKeepsItsSize()
	{
		SingleProducerStatPlan plan = StartWithPlan(1101);
		CustomCharts charts = GameMain.data.statistics.charts;
		Vector2Int cell = Vector2Int.zero;
		charts.dashboardLayout.pages[0].AddChart(plan, ref cell, 0);
		System.IO.MemoryStream stream = new System.IO.MemoryStream();
		charts.Export(new System.IO.BinaryWriter(stream));

		// The stream is rewound so Import reads from the first byte Export wrote.
		stream.Position = 0;
		charts.Import(new System.IO.BinaryReader(stream));
		// After the round trip, the chart's size is expected to be 4 by 3.
		Assert.Equal(new Vector2Int(4, 3), charts.dashboardLayout.pages[0].chartDatas[0].size);
	}
}
