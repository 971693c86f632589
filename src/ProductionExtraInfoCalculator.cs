/*
 * Runs one pass that refreshes extra production figures for the ProductionStatistics it is bound
 * to: miner output and rates for each factory stat, summed storage counts for the items in
 * favoriteIds, and trash handling for those items. Init must bind the statistics object before any
 * pass, because every pass reads its gameData, factoryStatPool and favoriteIds. The calculating
 * flag guards every step. CalculateImmediately sets and clears it around a full run.
 * BeginCalculate only sets it, and after that GameTick calls CalculateTrashCount on every tick
 * until trashCalculated becomes true.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

public class ProductionExtraInfoCalculator
{
	public ProductionStatistics productionStatistics;

	/// <summary>
	/// Factory indices queued by AddFactory; ProductionStatistics.PrepareTick calls PrepareStart on
	/// each non-negative one. Init creates the set.
	/// </summary>
	public HashSet<int> prepareCalcFactoryIndices;

	/// <summary>
	/// Set by CalculateTrashCount once a pass finds no trash objects of the handled items left;
	/// while it stays false during a calculation, GameTick repeats that pass.
	/// </summary>
	public bool trashCalculated;

	public Action<double> onEndCalculate;

	public HighStopwatch hs;

	public double duration;

	public double lastCalcCostTime;

	public bool calculating { get; set; }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(ProductionStatistics production)
	{
		productionStatistics = production;
		prepareCalcFactoryIndices = new HashSet<int>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		productionStatistics = null;
		calculating = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick()
	{
		if (calculating && !trashCalculated)
		{
			CalculateTrashCount();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddFactory(int factoryIndex)
	{
		prepareCalcFactoryIndices.Add(factoryIndex);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CalculateImmediately()
	{
		// Re-entry guard: a call made during a run returns at once and does not restart it.
		if (calculating)
		{
			return;
		}
		calculating = true;
		GameData gameData = productionStatistics.gameData;
		FactoryProductionStat[] factoryStatPool = productionStatistics.factoryStatPool;
		PlanetFactory[] factoryPool = gameData.factoryPool;
		for (int i = 0; i < factoryStatPool.Length && calculating != false; i++)
		{
			FactoryProductionStat factoryStat = factoryStatPool[i];
			if (!factoryStat.active)
			{
				continue;
			}
			factoryStat.CalculateMiner(factoryPool[i]);
		}
		// CalculatePlayerStorageCount returns at once when calculating is false, so it must be
		// called here, between setting the flag and clearing it.
		CalculatePlayerStorageCount();
		for (int j = 0; j < factoryStatPool.Length && calculating != false; j++)
		{
			FactoryProductionStat factoryStat2 = factoryStatPool[j];
			// Stats with neither consumptions nor productions are skipped, so CalculateRates runs
			// only for factories that have recorded some flow.
			if (factoryStat2.consumptions.count == 0 && factoryStat2.productions.count == 0)
			{
				continue;
			}
			factoryStat2.CalculateRates(factoryPool[j]);
		}
		calculating = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BeginCalculate()
	{
		if (!calculating)
		{
			calculating = true;
			trashCalculated = false;
			duration = 0.0;
			// BeginCalculate only opens a run; calculating stays true until another method, such
			// as Free, clears it.
			hs.Begin();
			UIRealtimeTip.Popup("开始生产汇总计算", addToTop: false, 1);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CalculateFactory(GameData gameData, PlanetFactory factory)
	{
		// A null factory makes factory?.index a null int, and comparing null with 0 yields false,
		// so both null factories and negative indices are ignored.
		if (calculating && factory?.index >= 0)
		{
			FactoryProductionStat factoryStat = productionStatistics.factoryStatPool[factory.index];
			factoryStat.CalculateMiner(factory);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CalculatePlayerStorageCount()
	{
		if (!calculating)
		{
			return;
		}
		PlanetFactory[] factoryPool = productionStatistics.gameData.factoryPool;
		int[] favoriteIds = productionStatistics.favoriteIds;
		// Items are read in favoriteIds order and the method returns at the first zero id. Each
		// item's count is rebuilt from zero as the sum of every non-null factory's entity storage
		// plus global storage; e.g. 30 and 12 in two factories and 8 in global storage give 50.
		foreach (int itemId in favoriteIds)
		{
			if (itemId != 0)
			{
				productionStatistics.playerStorageCounts[itemId] = 0L;
				for (int j = 0; j < factoryPool.Length; j++)
				{
					PlanetFactory planetFactory = factoryPool[j];
					if (planetFactory != null)
					{
						productionStatistics.playerStorageCounts[itemId] += planetFactory.entityStorage.count[itemId];
					}
				}
				productionStatistics.playerStorageCounts[itemId] += productionStatistics.gameData.globalStorage.count[itemId];
				continue;
			}
			return;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CalculateTrashCount()
	{
		if (calculating)
		{
			// trashRemaining becomes true whenever a trash object of a handled item is found and
			// its expire is set to zero; only a pass that finds none marks the trash as
			// calculated.
			bool trashRemaining = false;
			int trashAllItemsPerStack = productionStatistics.gameData.localStorage.trashAllItemsPerStack;
			int[] favoriteIds = productionStatistics.favoriteIds;
			foreach (int itemId in favoriteIds)
			{
				if (itemId == 0)
				{
					break;
				}
				FactoryProductionStat[] factoryStats = productionStatistics.factoryStatPool;
				for (int j = 0; j < factoryStats.Length; j++)
				{
					factoryStats[j].productStats[itemId].trashCount = 0L;
				}
				factoryStats = productionStatistics.factoryStatPool;
				for (int j = 0; j < factoryStats.Length; j++)
				{
					ProductStat productStat = factoryStats[j].productStats[itemId];
					if (TrashContainer.GetTrashState(itemId) == -1 || productStat.count[3600] < 0)
					{
						continue;
					}
					// recentCount adds 60 times each positive sample over the 600 slots read;
					// negative samples are ignored.
					int recentCount = 0;
					int offset = 0;
					while (offset < 600)
					{
						if (productStat.count[10080 - offset] > 0)
						{
							recentCount += productStat.count[10080 - offset] * 60;
						}
						offset++;
					}
					// Only the amount above half the item's headroom is handled. Up to
					// trashAllItemsPerStack it grows by 20% plus one (e.g. 10 becomes 13); above
					// that it grows by a quarter plus one (e.g. with a limit of 100, 200 becomes
					// 251).
					int excess = recentCount - TrashContainer.GetTrashHeadroom(itemId) / 2;
					if (excess > 0)
					{
						excess = ((!(excess > trashAllItemsPerStack)) ? ((int)((float)excess * 1.2f) + 1) : (excess + excess / 4 + 1));
						TrashContainer.UpdateItem(itemId, excess, previousRation: true);
						TrashSystem trashSystem = productionStatistics.gameData.trashSystem;
						// The game's trash container is locked while it is updated, so other code
						// that locks the same container never sees a half-done update.
						lock (trashSystem.container)
						{
							trashSystem.container.UpdateItem(itemId, excess, previousRation: true);
						}
						TrashObject[] trashObjPool = productionStatistics.gameData.trashSystem.trashObjPool;
						for (int k = 0; k < trashObjPool.Length; k++)
						{
							if (trashObjPool[k].item == itemId)
							{
								trashRemaining = true;
								trashObjPool[k].expire = 0u;
							}
						}
					}
				}
			}
			if (!trashRemaining)
			{
				trashCalculated = true;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string RefSpeedToString(float refSpeed, StringBuilder sb)
	{
		// The builder is cleared and reused, so the result holds only this speed, multiplied by 60
		// and shown as a per-minute figure in parentheses.
		sb.Length = 0;
		sb.Append("(");
		sb.Append(TrashContainer.ItemsToStringN(refSpeed * 60f, minimal: false));
		sb.Append("/min)");
		return sb.ToString();
	}
}
