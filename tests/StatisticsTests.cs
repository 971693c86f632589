// The statistics window's tabs, boxes and search, and a dashboard chart added from one of its rows' menu.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class StatisticsTests
{
	/// <summary>
	/// Path prefix of the statistics window, used by the tab, box and search clicks below.
	/// </summary>
	private const string Window = "UIRunner/uiRoot/uiGame/windowTrans/statWindow/";

	// A new game whose local factory made 3 of the item and used 1 in one tick, with the statistics window open.
	private static UIStatisticsWindow OpenAfterProducing(int itemId)
	{
		Boot.Start(new[] { "7", "8" });
		StandInHost.RunFrames(2);
		GameData data = GameMain.data;
		// The local factory's stat is found by the factory's index in factoryStatPool.
		FactoryProductionStat stat = data.statistics.production.factoryStatPool[GameMain.localPlanet.factory.index];
		// The registers are set between PrepareTick and GameTickStats for the same tick time, so
		// the 3 made and 1 used are recorded as one tick.
		long time = data.gameTick + 1;
		data.statistics.PrepareTick(time);
		stat.productRegister[itemId] = 3;
		stat.consumeRegister[itemId] = 1;
		data.statistics.GameTickStats(time);
		// gameMenu button5 opens the statistics window.
		Run("click UIRunner/uiRoot/uiGame/gameMenu/button5", "frames 1");
		return UIRoot.instance.uiGame.statWindow;
	}

	[Fact]
	public void WindowOpensOnTheProductionPanelAndItsTabsSwitchPanels()
	{
		UIStatisticsWindow window = OpenAfterProducing(1101);
		Assert.True(window.productPanel.activeSelf);
		Assert.False(window.powerPanel.activeSelf);
		Assert.False(window.killPanel.activeSelf);

		Run("click " + Window + "horPowUIBtn");
		Assert.True(window.powerPanel.activeSelf);
		Assert.False(window.productPanel.activeSelf);
		// The power tab switches timeBox to powerTimeBox and leaves no production rows.
		Assert.Same(window.powerTimeBox, window.timeBox);
		Assert.Equal(0, window.productEntriesLen);
		Run("click " + Window + "horKilUIBtn");
		Assert.True(window.killPanel.activeSelf);
		Assert.False(window.powerPanel.activeSelf);

		// The milestone tab shows its panel alone, and another tab hides it.
		Assert.DoesNotContain("[killPanel]", Run("click " + Window + "horMilUIBtn", "screen"));
		Assert.True(window.milestonePanelUI.active);
		string screen = Run("click " + Window + "horPowUIBtn", "screen");
		Assert.DoesNotContain("[milestonePanelUI]", screen);
		Assert.Contains("[powerPanel]", screen);
	}

	[Fact]
	public void TimeAndAstroBoxesChooseThePeriodAndTheFactoriesAndTheSearchNarrowsTheRows()
	{
		UIStatisticsWindow window = OpenAfterProducing(1101);
		Assert.Equal("3", window.productEntries[0].productText.text);
		// After the switch to one minute, the item's count stays 3.
		Run("type " + Window + "productTimeBox 1 min", "frames 1");
		Assert.Equal(UIStatisticsWindow.ONE_MIN, window.timeLevel);
		Assert.Equal("3", window.productEntries[0].productText.text);

		Run("type " + Window + "productAstroBox " + GameMain.localStar.displayName, "frames 1");
		// The astro filter stores a star as its id times 100 (star 2 gives 200) and a planet as
		// its own id. Both filters keep the single row.
		Assert.Equal(GameMain.localStar.id * 100, window.astroFilter);
		Assert.Equal(1, window.productEntriesLen);
		Run("type " + Window + "productAstroBox " + GameMain.localPlanet.displayName, "frames 1");
		Assert.Equal(GameMain.localPlanet.id, window.astroFilter);
		Assert.Equal(1, window.productEntriesLen);

		string name = LDB.items.Select(1101).name;
		// The search is two upper-cased letters taken from the middle of the name, and it still
		// finds the one row. Text that matches no name leaves no rows.
		Run("type " + Window + "productNameInputField " + name.Substring(1, 2).ToUpperInvariant(), "frames 1");
		Assert.Equal(1, window.productEntriesLen);
		Run("type " + Window + "productNameInputField no such item", "frames 1");
		Assert.Equal(0, window.productEntriesLen);
	}

	[Fact]
	public void ChartAddedFromAStatisticsRowsMenuIsADashboardTileUntilItsPlanIsRemoved()
	{
		UIStatisticsWindow window = OpenAfterProducing(1101);
		UIProductEntry row = window.productEntries[0];
		// Opening the row's menu and clicking its first item closes the popup.
		UIDriver.Click(row.menuButton.button.gameObject);
		UIDriver.Click(row.menuButton.rootPopupMenu.transform.GetChild(0).gameObject);
		Assert.Null(row.menuButton.rootPopupMenu);

		// gameMenu button2 opens the dashboard, and the new chart is the pool entry whose
		// chartData is set.
		Run("click UIRunner/uiRoot/uiGame/gameMenu/button2", "frames 1");
		UIDashboard dashboard = UIRoot.instance.uiGame.dashboard;
		UIChartSingleProducer tile = (UIChartSingleProducer)dashboard.chartPool.Find((UIChart c) => c.chartData != null);
		// The plan filters by local planet id and then by item id, and cycleSpeed reads made /
		// used.
		Assert.Equal(new[] { GameMain.localPlanet.id, 1101 }, tile.basePlan.filters);
		Assert.Equal("3 / 1", tile.cycleSpeed.text);

		// One frame after the plan is removed by its id, the tile loses its data and is hidden.
		GameMain.data.statistics.charts.RemoveStatPlan(tile.basePlan.id);
		Run("frames 1");
		Assert.Null(tile.chartData);
		Assert.False(tile.gameObject.activeSelf);
	}

	[Fact]
	public void TheOreTheReplicatorUsedIsListedOnTheLocalPlanetsProductionTab()
	{
		Boot.Start(new[] { "42", "16" });
		// gameMenu button0 and the first recipe entry start the replicator. After two frames the K
		// key opens the statistics window, which shows iron ore used once.
		Run("frames 2", "click UIRunner/uiRoot/uiGame/gameMenu/button0", "click UIRunner/uiRoot/uiGame/productInfo/recipeEntryTemplate(Clone)", "frames 2");
		Run("key K", "frames 1");
		UIStatisticsWindow window = UIRoot.instance.uiGame.statWindow;
		Assert.True(window.active);
		Assert.Equal(1, window.productEntriesLen);
		Assert.Equal("Iron ore", window.productEntries[0].itemName.text);
		Assert.Equal("1", window.productEntries[0].consumeText.text);
	}
}
