// The transport of a planet or a star: the astro and the item the plan follows.
[Generic(5, "星球运输统计项")]
public class AstroTransportStatPlan : StatPlan
{
	public int trackingAstroId;

	public int trackingItemId;

	// Whether the plan follows one planet (not a star's planets).
	public bool singleAstro;

	// filters[0] is the astro id (a star's is its id times 100), filters[1] the item id, as the storage plan's.
	public override void OnInit()
	{
		if (this.filters != null && this.filters.Length > 1)
		{
			this.trackingAstroId = this.filters[0];
			this.trackingItemId = this.filters[1];
			this.singleAstro = this.trackingAstroId % 100 != 0;
		}
	}

	/// <summary>
	/// The totals of the item's traffic on the plan's astro: [0] in, [1] out, [2] within; null while the astro
	/// has no traffic stat or the item no traffic.
	/// </summary>
	public long[] GetTotals()
	{
		TrafficStatistics traffic = this.gameData.statistics.traffic;
		AstroTrafficStat stat = this.singleAstro ? traffic.factoryTrafficPool[this.trackingAstroId] : traffic.starTrafficPool[this.trackingAstroId / 100];
		int index = (stat == null) ? -1 : System.Array.IndexOf(stat.itemIndices, this.trackingItemId);
		return (index < 0) ? null : stat.trafficPool[index].total;
	}

	// One transported item of the planet or star.
	public class StatData
	{
	}
}
