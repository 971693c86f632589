/*
 * Gathers the per-game statistics: production, kills, traffic and custom charts are made in Init
 * and ticked through PrepareTick and GameTickStats, while this class itself keeps a 300-frame ring
 * of tech hashes per frame and a table of item incomes. Export and Import write and read the ring,
 * the incomes, then production and traffic, in that order.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine.Profiling;

public class GameStatData
{
	public GameData gameData;

	public ProductionStatistics production;

	// The game menu's name for the production statistics.
	public ProductionStatistics productStats
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.production;
		}
	}

	public KillStatistics kill;

	public TrafficStatistics traffic;

	public CustomCharts charts;

	/// <summary>
	/// Summed during the current frame; RecordTechHashed moves it into the ring and sets it back to
	/// 0.
	/// </summary>
	public int techHashedThisFrame;

	public int[] techHashedHistory;

	/// <summary>
	/// Frames recorded so far, never wrapped; its remainder by 300 is the next ring slot.
	/// </summary>
	public int techHashedRecorded;

	public const int kTechHashedHistoryLen = 300;

	/// <summary>
	/// The items counted as income outside the factories, by item ID.
	/// </summary>
	public Dictionary<int, long> itemIncomes;

	/// <summary>
	/// The statistics the UI shows this frame: the running game's, or null when no game runs.
	/// </summary>
	public static GameStatData uiStat;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void DetermineUIStat()
	{
		GameStatData.uiStat = GameMain.isRunning ? GameMain.statistics : null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ItemIncome(int itemId, int count)
	{
		long num;
		// A missing item leaves num at 0, so the first income is stored as it comes.
		this.itemIncomes.TryGetValue(itemId, out num);
		this.itemIncomes[itemId] = num + count;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RecordTechHashed()
	{
		// After 305 frames the next record goes to slot 305 % 300 = 5, over the oldest value.
		this.techHashedHistory[this.techHashedRecorded % kTechHashedHistoryLen] = this.techHashedThisFrame;
		this.techHashedRecorded++;
		this.techHashedThisFrame = 0;
	}

	public int techHashedFor10Frames
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			int num = 0;
			// At most the last 10 recorded frames: with 3 recorded it adds slots 2, 1 and 0; with
			// 305 it adds slots 4 down to 0 and then 299 down to 295.
			int count = (this.techHashedRecorded < 10) ? this.techHashedRecorded : 10;
			for (int i = 1; i <= count; i++)
			{
				num += this.techHashedHistory[(this.techHashedRecorded - i) % kTechHashedHistoryLen];
			}
			return num;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.techHashedHistory = new int[kTechHashedHistoryLen];
		this.itemIncomes = new Dictionary<int, long>();
		this.production = new ProductionStatistics();
		this.production.Init(_gameData);
		this.kill = new KillStatistics();
		this.kill.gameData = _gameData;
		this.traffic = new TrafficStatistics();
		this.traffic.Init(_gameData);
		// The chart presets are loaded once and kept for later games.
		if (ChartPresetsDB.presetsDict == null)
		{
			ChartPresetsDB.Load();
		}
		this.charts = new CustomCharts();
		this.charts.Init(_gameData);
		this.charts.statPlans.Init(_gameData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		// Each part is freed only if present, so Free can run after a partial Init or a second
		// time without a null error.
		if (this.production != null)
		{
			this.production.Free();
			this.production = null;
		}
		if (this.traffic != null)
		{
			this.traffic.Free();
			this.traffic = null;
		}
		if (this.charts != null)
		{
			this.charts.Free();
			this.charts = null;
		}
		this.kill = null;
		this.techHashedHistory = null;
		this.itemIncomes = null;
		this.gameData = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetForNewGame()
	{
		this.techHashedThisFrame = 0;
		this.techHashedRecorded = 0;
		System.Array.Clear(this.techHashedHistory, 0, this.techHashedHistory.Length);
		this.itemIncomes.Clear();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick(long time)
	{
		// The parallel preparation runs here as thread 0 of 1, so it covers all the work, before
		// the serial part.
		this.production.PrepareTick_Parallel(0, 1);
		this.production.PrepareTick();
		this.traffic.PrepareTick(time);
		this.charts.PrepareTick();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick_Parallel(long time, int threadOrdinal, int threadCount)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTickStats(long time)
	{
		this.production.GameTick(time);
		this.traffic.GameTick(time);
		// This frame's tech hashes go into the ring on every tick.
		this.RecordTechHashed();
		this.kill.GameTick(time);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTickStats_Parallel(long time, int threadOrdinal, int threadCount)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTickCharts(long time)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.techHashedThisFrame);
		w.Write(this.techHashedRecorded);
		// All 300 slots go out whatever techHashedRecorded is; Import reads the same 300 into the
		// array Init made.
		for (int i = 0; i < kTechHashedHistoryLen; i++)
		{
			w.Write(this.techHashedHistory[i]);
		}
		w.Write(this.itemIncomes.Count);
		foreach (KeyValuePair<int, long> pair in this.itemIncomes)
		{
			w.Write(pair.Key);
			w.Write(pair.Value);
		}
		this.production.Export(w);
		this.traffic.Export(w);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.techHashedThisFrame = r.ReadInt32();
		this.techHashedRecorded = r.ReadInt32();
		for (int i = 0; i < kTechHashedHistoryLen; i++)
		{
			this.techHashedHistory[i] = r.ReadInt32();
		}
		this.itemIncomes.Clear();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int itemId = r.ReadInt32();
			this.itemIncomes[itemId] = r.ReadInt64();
		}
		this.production.Import(r);
		this.traffic.Import(r);
	}

	// The energy the power systems gave out this frame; nothing in the game fills it.
	public EnergyDistributeData energyDistributeThisFrame = new EnergyDistributeData();
}
