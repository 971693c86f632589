/// <summary>
/// The flow of one item: target is its id. Refresh reads its production statistics from the factories
/// (of the planet of the astro filter, every planet when it is 0).
/// </summary>
[Generic(56, "流速监测器统计项")]
public class SingleMonitorStatPlan : StatPlan
{
	public int target;

	public int astroFilter;

	// The statistic of each figure, and which figures Refresh fills.
	public EStatKey statFromNow;

	public EStatKey statAveg;

	public EStatKey statRolling;

	public bool showStatFromNow;

	public bool showStatAveg;

	public bool showStatRolling;

	public int productFreq;

	public float period;

	private StatDataView view = new StatDataView();

	public void All(bool show)
	{
		this.showStatFromNow = show;
		this.showStatAveg = show;
		this.showStatRolling = show;
	}

	public StatDataView GetDataView()
	{
		return this.view;
	}

	// The items of the target made so far (the reading) and used so far, from the production statistics.
	public void Refresh()
	{
		GameData data = this.gameData ?? GameMain.data;
		long produced = 0L;
		long consumed = 0L;
		if (data != null && this.target > 0)
		{
			FactoryProductionStat[] pool = data.statistics.production.factoryStatPool;
			for (int i = 0; i < data.factoryCount; i++)
			{
				if (pool[i].active && (this.astroFilter == 0 || data.factories[i].planetId == this.astroFilter) && this.target < pool[i].productStats.Length)
				{
					produced += pool[i].productStats[this.target].total[0];
					consumed += pool[i].productStats[this.target].total[1];
				}
			}
		}
		this.view.throughput = produced;
		this.view.throughputFill = (produced + consumed > 0L) ? ((float)produced / (produced + consumed)) : 0f;
	}
}
