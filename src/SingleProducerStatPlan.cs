/// <summary>
/// The production of one item on one planet: filters[0] is the planet's astro id, filters[1] the item
/// id. Its figures are read from the production statistics of the planet's factory.
/// </summary>
[Generic(51, "生产设施统计项")]
public class SingleProducerStatPlan : StatPlan
{
	public bool showTargetProduct;

	// The period of the chart's reading, in seconds.
	public float period;

	public int extraObjectId;

	public int astroId
	{
		get
		{
			return (this.filters != null && this.filters.Length > 0) ? this.filters[0] : 0;
		}
	}

	public int itemId
	{
		get
		{
			return (this.filters != null && this.filters.Length > 1) ? this.filters[1] : 0;
		}
	}

	// Every figure of the plan is shown or none.
	public void All(bool show)
	{
		this.showTargetProduct = show;
	}

	private StatDataView view = new StatDataView();

	public StatDataView GetDataView()
	{
		return this.view;
	}

	/// <summary>
	/// The items made (0) or used (1) so far by the factories of the plan's planet.
	/// </summary>
	public long GetTotal(int index)
	{
		GameData data = this.gameData ?? GameMain.data;
		if (data == null || this.itemId <= 0)
		{
			return 0L;
		}
		long total = 0L;
		FactoryProductionStat[] pool = data.statistics.production.factoryStatPool;
		for (int i = 0; i < data.factoryCount; i++)
		{
			if (pool[i].active && data.factories[i].planetId == this.astroId && this.itemId < pool[i].productStats.Length)
			{
				total += pool[i].productStats[this.itemId].total[index];
			}
		}
		return total;
	}
}
