/// <summary>
/// Research statistics plan; OnFree is empty, so freeing it leaves these arrays alone.
/// </summary>
[Generic(11, "研究统计项")]
public class TechStatPlan : StatPlan
{
	public override void OnFree()
	{
	}

	public int timeLevel;

	public int[] statFactoryIndices;

	public int statFactoriesCursor;

	public int statFactoriesCapacity;

	public long[] detail;

	// The research the plan reads, and which of its figures Refresh fills.
	public int techId;

	public bool all;

	public bool showTechInfo;

	public bool showSpeedFromNow;

	// Whether the research is done (or none is going on).
	public bool done;

	public TechStatPlan.TechInfo techInfo = new TechStatPlan.TechInfo();

	// The hashes uploaded each tick of the game's recent history (raw) and each second of it; null when
	// no research is going on.
	public RollingStat<long> speedFromNow;

	public RollingStat<long> speedAveg;

	public RollingStat<long> speedRollingDetail;

	// Hashes a second: over the recent history, and over its last ten ticks.
	public double averageSpeed;

	public double rollingSpeed;

	// The ticks left until the research is done at the average speed (-1: no speed).
	public long etaFromNow;

	private StatDataView view = new StatDataView();

	public void All(bool show)
	{
		this.all = show;
		this.showTechInfo = show;
		this.showSpeedFromNow = show;
	}

	public StatDataView GetDataView()
	{
		return this.view;
	}

	// The research's progress and speed, from its state in the game's history and the hashes the game
	// statistics recorded each tick.
	public void Refresh()
	{
		GameData data = this.gameData ?? GameMain.data;
		TechState state;
		if (data == null || this.techId <= 0 || !data.history.techStates.TryGetValue(this.techId, out state))
		{
			this.done = true;
			this.speedFromNow = null;
			return;
		}
		this.done = state.unlocked || state.hashUploaded >= state.hashNeeded;
		if (this.showTechInfo)
		{
			this.techInfo.speedFill = (state.hashNeeded > 0L) ? ((float)state.hashUploaded / (float)state.hashNeeded) : 0f;
		}
		GameStatData stat = data.statistics;
		int len = GameStatData.kTechHashedHistoryLen;
		int recorded = (stat.techHashedRecorded < len) ? stat.techHashedRecorded : len;
		long[] raw = new long[len];
		long[] perSecond = new long[len / 60];
		long sum = 0L;
		for (int i = 0; i < recorded; i++)
		{
			// Oldest first: the last of raw is the tick recorded last.
			long hashes = stat.techHashedHistory[(stat.techHashedRecorded - 1 - i) % len];
			raw[len - 1 - i] = hashes;
			perSecond[(len - 1 - i) / 60] += hashes;
			sum += hashes;
		}
		this.averageSpeed = (recorded > 0) ? (sum * 60.0 / recorded) : 0.0;
		this.rollingSpeed = stat.techHashedFor10Frames * 6.0;
		this.etaFromNow = (this.averageSpeed > 0.0) ? (long)((state.hashNeeded - state.hashUploaded) / this.averageSpeed * 60.0) : -1L;
		// The averages' details are rates an hour: of each second of the history, and of the last ten ticks.
		long[] perHour = new long[perSecond.Length];
		for (int i = 0; i < perSecond.Length; i++)
		{
			perHour[i] = perSecond[i] * 3600L;
		}
		this.speedAveg = new RollingStat<long> { detail = perHour, average = this.averageSpeed };
		this.speedRollingDetail = new RollingStat<long> { detail = new long[] { (long)(this.rollingSpeed * 3600.0) }, average = this.rollingSpeed };
		this.speedFromNow = this.showSpeedFromNow ? new RollingStat<long> { detail = raw, historyDetail = perSecond, rawHistoryDetail = raw, average = this.averageSpeed } : null;
		this.view.throughput = this.rollingSpeed;
		this.view.throughputFill = this.techInfo.speedFill;
		this.view.speedAveg = this.speedAveg;
		this.view.speedRolling = this.speedRollingDetail;
	}

	public class TechInfo
	{
		// The share of the research's hashes uploaded.
		public float speedFill;
	}
}
