/*
 * Owns one FactoryProductionStat per factory slot, indexed like gameData.factoryPool, along with
 * per-item player storage counts and per-star power generation and demand arrays. Init sizes these
 * from the game data and builds an extra-info calculator bound back to this object; Free releases
 * them. On each tick, PrepareTick or its parallel form readies the stats and sums power. GameTick
 * or its parallel form then advances every active stat. The Refresh methods rebuild storage and
 * power totals on demand, optionally filtered by astroFilter. Export and Import write and read the
 * stats of the first factoryCount factories in slot order.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

public class ProductionStatistics
{
	public GameData gameData;

	/// <summary>
	/// Entries are used only when active; CreateFactoryStat grows the pool when a factory index
	/// falls outside it.
	/// </summary>
	public FactoryProductionStat[] factoryStatPool;

	public int[] firstCreateIds;

	/// <summary>
	/// Item ids walked by the storage and trash passes; most of those loops stop at the first zero
	/// id.
	/// </summary>
	public int[] favoriteIds;

	public ProductionExtraInfoCalculator extraInfoCalculator;

	/// <summary>
	/// Items made and used outside the factories (by the player and the mecha), counted in the
	/// registers of the local planet's stat, which the statistics count each tick; where the player
	/// stands on no factory, in one stat of their own, whose parts are made on first use.
	/// </summary>
	public FactoryProductionStat productionIOEntries
	{
		get
		{
			PlanetData localPlanet = gameData.localPlanet;
			if (localPlanet != null && localPlanet.factoryIndex >= 0)
			{
				return factoryStatPool[localPlanet.factoryIndex];
			}
			if (_productionIOEntries.productStats == null)
			{
				_productionIOEntries.InitParts();
			}
			return _productionIOEntries;
		}
	}

	private FactoryProductionStat _productionIOEntries;

	public long[] playerStorageCounts;

	/// <summary>
	/// Indexed by star index and sized to the galaxy's star count in Init; conDemands follows the
	/// same layout.
	/// </summary>
	public long[] genCapacities;

	public long[] conDemands;

	public int[] genCount;

	public int[] conCount;

	public long totalGenCapacity;

	public long totalConDemand;

	public const int STAT_LEVEL_COUNT = 6;

	public const int LEVEL_LENGTH = 600;

	public const int GROUP_LENGTH = 3600;

	public const int TOTAL_LEVEL = 7;

	public const int LEVEL0_TICK = 1;

	public const int LEVEL1_TICK = 6;

	public const int LEVEL2_TICK = 60;

	public const int LEVEL3_TICK = 360;

	public const int LEVEL4_TICK = 3600;

	public const int LEVEL5_TICK = 36000;

	public const int SOLAR_SAIL_ID = 11901;

	public const int DYSON_STRUCTURE_ID = 11902;

	public const int DYSON_CELL_ID = 11903;

	public event Action onItemChange;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		gameData = _gameData;
		factoryStatPool = new FactoryProductionStat[gameData.factoryPool.Length];
		extraInfoCalculator = new ProductionExtraInfoCalculator();
		extraInfoCalculator.Init(this);
		for (int i = 0; i < gameData.factoryPool.Length; i++)
		{
			if (gameData.factoryPool[i] != null)
			{
				// Only slots that hold a factory get SetFactory; the other slots are left as they
				// are.
				factoryStatPool[i].SetFactory(gameData.factoryPool[i]);
			}
		}
		playerStorageCounts = new long[gameData.itemProtoCount];
		firstCreateIds = new int[2] { 11901, 11902 };
		favoriteIds = TrashContainer.GetFavoriteItemList();
		genCapacities = new long[gameData.galaxy.starCount];
		conDemands = new long[gameData.galaxy.starCount];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		for (int i = 0; i < factoryStatPool.Length; i++)
		{
			factoryStatPool[i].Free();
		}
		factoryStatPool = null;
		extraInfoCalculator.Free();
		firstCreateIds = null;
		favoriteIds = null;
		playerStorageCounts = null;
		genCapacities = null;
		conDemands = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		// The layout is a leading int, always 0, then the factory count, then each factory's stat;
		// Import reads the same order.
		w.Write(0);
		w.Write(gameData.factoryCount);
		for (int i = 0; i < gameData.factoryCount; i++)
		{
			factoryStatPool[i].Export(w.BaseStream, w);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		// The version int is read only to advance the stream. The pool must already hold at least
		// factoryCount entries, because each saved stat is read into its slot in order.
		int version = r.ReadInt32();
		int factoryCount = r.ReadInt32();
		for (int i = 0; i < factoryCount; i++)
		{
			factoryStatPool[i].Import(r.BaseStream, r);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateFactoryStat(int factoryIndex)
	{
		if (factoryIndex < 0)
		{
			return;
		}
		int oldLength = factoryStatPool.Length;
		// The pool grows by doubling plus 16 until the index fits; e.g. length 8 with index 40
		// grows 8 to 32 to 80. Only the new slots, from the old length on, get InitParts.
		while (factoryStatPool.Length <= factoryIndex)
		{
			Array.Resize(ref factoryStatPool, factoryStatPool.Length * 2 + 16);
		}
		for (int i = oldLength; i < factoryStatPool.Length; i++)
		{
			factoryStatPool[i].InitParts();
		}
		factoryStatPool[factoryIndex].SetFactory(gameData.factoryPool[factoryIndex]);
		// The UI is updated only when a game UI exists, the factory sits on the local planet (the
		// id is -1 when there is none) and the factory has station capacity; every station storage
		// UI is then told the new index.
		if (UIRoot.instance.uiGame != null)
		{
			int localPlanetId = gameData.localPlanet?.id ?? (-1);
			if (localPlanetId == gameData.factoryPool[factoryIndex].planetId && gameData.factoryPool[factoryIndex].transport.stationCapacity > 0)
			{
				UIStationStorage[] nebulaStationUIs = ((UIPlanetStorage)UIRoot.instance.uiGame.planetDetail).nebulaStationUIs;
				for (int j = 0; j < nebulaStationUIs.Length; j++)
				{
					nebulaStationUIs[j].OnFactoryCreate(factoryIndex);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick()
	{
		// Indices queued through the calculator get PrepareStart first; negative ones are skipped.
		foreach (int prepareCalcFactoryIndex in extraInfoCalculator.prepareCalcFactoryIndices)
		{
			if (prepareCalcFactoryIndex >= 0)
			{
				factoryStatPool[prepareCalcFactoryIndex].PrepareStart();
			}
		}
		// Both totals are rebuilt from zero on each call as sums over the active stats.
		totalGenCapacity = 0L;
		totalConDemand = 0L;
		for (int i = 0; i < gameData.factoryCount; i++)
		{
			if (factoryStatPool[i].active)
			{
				totalGenCapacity += factoryStatPool[i].GetGenerateCapacity();
				totalConDemand += factoryStatPool[i].GetConsumptionDemand();
			}
		}
		long[] capacities = genCapacities;
		for (int j = 0; j < capacities.Length; j++)
		{
			genCapacities[j] = 0L;
			conDemands[j] = 0L;
		}
		for (int k = 0; k < gameData.factoryCount; k++)
		{
			if (factoryStatPool[k].active)
			{
				int starIndex = gameData.factoryPool[k].planet.star.index;
				genCapacities[starIndex] += factoryStatPool[k].GetGenerateCapacity();
				conDemands[starIndex] += factoryStatPool[k].GetConsumptionDemand();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick_Parallel(int threadOrdinal, int threadCount)
	{
		// Each thread takes the slice from count*ordinal/threadCount up to, but not including,
		// count*(ordinal+1)/threadCount; e.g. 10 factories over 3 threads give 0–3, 3–6 and 6–10,
		// so every factory falls in exactly one slice. Unlike PrepareTick, every slot is prepared
		// whether or not it is active.
		int start = gameData.factoryCount * threadOrdinal / threadCount;
		int end = gameData.factoryCount * (threadOrdinal + 1) / threadCount;
		for (int i = start; i < end; i++)
		{
			factoryStatPool[i].PrepareStart();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
		for (int i = 0; i < firstCreateIds.Length; i++)
		{
			if (firstCreateIds[i] > 0)
			{
				// Each positive id in firstCreateIds is reported to the game statistics as one
				// unit of income on every tick.
				gameData.statistics.ItemIncome(firstCreateIds[i], 1);
			}
		}
		for (int j = 0; j < gameData.factoryCount; j++)
		{
			if (factoryStatPool[j].active)
			{
				factoryStatPool[j].GameTick(time);
			}
		}
		// The calculator's trash pass runs after all stats have ticked, and only on this serial
		// path; GameTick_Parallel does not call it.
		extraInfoCalculator.GameTick();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick_Parallel(long time, int threadOrdinal, int threadCount)
	{
		// Same slicing as PrepareTick_Parallel, but inactive stats are skipped here.
		int start = gameData.factoryCount * threadOrdinal / threadCount;
		int end = gameData.factoryCount * (threadOrdinal + 1) / threadCount;
		for (int i = start; i < end; i++)
		{
			if (factoryStatPool[i].active)
			{
				factoryStatPool[i].GameTick(time);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshItemsStorageCount(int astroFilter)
	{
		// Each pass below walks favoriteIds; several of them handle only the first nonzero id and
		// then break.
		int[] globalItemIds = favoriteIds;
		foreach (int itemId in globalItemIds)
		{
			if (itemId != 0)
			{
				ProductStat[] globalStats = gameData.history.globalFactoryStat.productStats;
				for (int j = 0; j < globalStats.Length; j++)
				{
					globalStats[j].storageCount = gameData.globalStorage.count[j];
				}
				break;
			}
		}
		int k;
		// This pass clears the import, export and detailed storage counts for the favorite items,
		// up to the first zero id, of each active factory that matches the filter; a negative
		// astroFilter matches every factory.
		for (k = 0; k < gameData.factoryCount; k++)
		{
			if (factoryStatPool[k].active && (astroFilter < 0 || gameData.factoryPool[k].planetId == astroFilter))
			{
				int[] factoryItemIds = favoriteIds;
				foreach (int itemId in factoryItemIds)
				{
					if (itemId != 0)
					{
						factoryStatPool[k].productStats[itemId].importStorageCount = 0L;
						factoryStatPool[k].productStats[itemId].exportStorageCount = 0L;
						for (int l = 0; l < factoryStatPool[k].productStats[itemId].detailedStorageCounts.Length; l++)
						{
							factoryStatPool[k].productStats[itemId].detailedStorageCounts[l] = 0L;
						}
						continue;
					}
					break;
				}
			}
		}
		for (k = 0; k < gameData.factoryCount; k++)
		{
			if (factoryStatPool[k].active && (astroFilter < 0 || gameData.factoryPool[k].planetId == astroFilter))
			{
				int[] factoryItemIds = favoriteIds;
				foreach (int itemId in factoryItemIds)
				{
					if (itemId != 0)
					{
						gameData.history.globalFactoryStat.productStats[itemId].storageCount += gameData.factoryPool[k].entityStorage.count[itemId];
						continue;
					}
					break;
				}
			}
		}
		// Each trash object below trashCursor with a nonzero item adds to that item's global
		// storage count. It adds its itemCount; e.g. itemCount 5 adds 5.
		for (k = 0; k < gameData.trashSystem.trashCursor; k++)
		{
			if (gameData.trashSystem.trashObjPool[k].item != 0)
			{
				gameData.history.globalFactoryStat.productStats[gameData.trashSystem.trashObjPool[k].item].storageCount += gameData.trashSystem.trashObjPool[k].itemCount;
			}
		}
		int[] summaryItemIds = favoriteIds;
		foreach (int itemId in summaryItemIds)
		{
			if (itemId != 0)
			{
				ProductStat[] globalStats = gameData.history.globalFactoryStat.productStats;
				for (int j = 0; j < globalStats.Length; j++)
				{
					if (astroFilter < 0)
					{
						ProductStat globalStat = globalStats[j];
						globalStat.importStorageCount = globalStat.storageCount;
					}
				}
				break;
			}
		}
		for (int n = 0; n < gameData.factoryCount; n++)
		{
			if (!factoryStatPool[n].active)
			{
				continue;
			}
			PlanetFactory planetFactory = gameData.factoryPool[n];
			// planetSlot is the planet id modulo 100, minus one. It picks a group of four entries
			// in detailedStorageCounts, and the planet type picks the entry within that group;
			// e.g. planet id 103 of type 2 writes index 2*4+2 = 10.
			int planetSlot = planetFactory.planetId % 100 - 1;
			summaryItemIds = favoriteIds;
			foreach (int itemId in summaryItemIds)
			{
				if (itemId == 0)
				{
					break;
				}
				ProductStat factoryItemStat = factoryStatPool[n].productStats[itemId];
				int planetType = (int)planetFactory.planet.type;
				if (astroFilter < 0 || planetFactory.planetId == astroFilter)
				{
					factoryItemStat.detailedStorageCounts[planetSlot * 4 + planetType] += planetFactory.entityStorage.count[itemId];
				}
				// With a filter, only factories on other planets add to the global import and
				// export counts; without a filter, each factory's storageCount goes to export.
				if (astroFilter >= 0)
				{
					if (gameData.factoryPool[n].planetId != astroFilter)
					{
						gameData.history.globalFactoryStat.productStats[itemId].importStorageCount += factoryItemStat.storageCount;
						gameData.history.globalFactoryStat.productStats[itemId].exportStorageCount += planetFactory.entityStorage.count[itemId];
					}
				}
				else
				{
					gameData.history.globalFactoryStat.productStats[itemId].exportStorageCount += factoryItemStat.storageCount;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshItemsStorageCountWithFactory(PlanetFactory factory)
	{
		// Nothing is refreshed unless the given factory has statistics active.
		if (!factory.factoryStatActive)
		{
			return;
		}
		int[] globalItemIds = favoriteIds;
		foreach (int itemId in globalItemIds)
		{
			if (itemId != 0)
			{
				ProductStat[] globalStats = gameData.history.globalFactoryStat.productStats;
				for (int j = 0; j < globalStats.Length; j++)
				{
					globalStats[j].storageCount = gameData.globalStorage.count[j];
				}
				break;
			}
		}
		int factoryCount = gameData.factoryCount;
		for (int k = 0; k < factoryCount; k++)
		{
			if (!factoryStatPool[k].active)
			{
				continue;
			}
			// agentActive is true only when the stat has an agent with factoryStatActive set; it
			// decides which factories have their counts cleared here.
			bool agentActive = factoryStatPool[k].agent != null && factoryStatPool[k].agent.factoryStatActive;
			int[] factoryItemIds = favoriteIds;
			foreach (int itemId in factoryItemIds)
			{
				if (itemId != 0)
				{
					if (agentActive)
					{
						factoryStatPool[k].productStats[itemId].importStorageCount = 0L;
						factoryStatPool[k].productStats[itemId].exportStorageCount = 0L;
						for (int l = 0; l < factoryStatPool[k].productStats[itemId].detailedStorageCounts.Length; l++)
						{
							factoryStatPool[k].productStats[itemId].detailedStorageCounts[l] = 0L;
						}
					}
					continue;
				}
				break;
			}
		}
		for (int k = 0; k < factoryCount; k++)
		{
			if (factoryStatPool[k].active)
			{
				bool agentActive = factoryStatPool[k].agent != null && factoryStatPool[k].agent.factoryStatActive;
				int[] factoryItemIds = favoriteIds;
				foreach (int itemId in factoryItemIds)
				{
					if (itemId != 0)
					{
						gameData.history.globalFactoryStat.productStats[itemId].storageCount += gameData.factoryPool[k].entityStorage.count[itemId];
						if (agentActive || (gameData.factoryPool[k].factoryStatActive && (factoryStatPool[k].planetLogic?.factoryStatActive ?? false)))
						{
							gameData.history.globalFactoryStat.productStats[itemId].exportStorageCount = 0L;
						}
						continue;
					}
					break;
				}
			}
		}
		// Here each trash object adds its itemCount to its item's storage count; e.g. 5 adds 5.
		for (int k = 0; k < gameData.trashSystem.trashCursor; k++)
		{
			if (gameData.trashSystem.trashObjPool[k].item != 0)
			{
				gameData.history.globalFactoryStat.productStats[gameData.trashSystem.trashObjPool[k].item].storageCount += gameData.trashSystem.trashObjPool[k].itemCount;
			}
		}
		int[] summaryItemIds = favoriteIds;
		foreach (int itemId in summaryItemIds)
		{
			if (itemId != 0)
			{
				gameData.history.globalFactoryStat.productStats[itemId].importStorageCount = gameData.history.globalFactoryStat.productStats[itemId].storageCount;
				break;
			}
		}
		for (int k = 0; k < factoryCount; k++)
		{
			if (!factoryStatPool[k].active)
			{
				continue;
			}
			bool agentActive = factoryStatPool[k].agent != null && factoryStatPool[k].agent.factoryStatActive;
			// A factory is skipped unless its agent is active, or unless both the factory and its
			// planetLogic have statistics active; a null planetLogic counts as inactive. Factories
			// with an active agent add to import and export, and the others add only to export.
			if (!agentActive && (!gameData.factoryPool[k].factoryStatActive || !(factoryStatPool[k].planetLogic?.factoryStatActive ?? false)))
			{
				continue;
			}
			PlanetFactory planetFactory = gameData.factoryPool[k];
			int planetSlot = planetFactory.planetId % 100 - 1;
			summaryItemIds = favoriteIds;
			foreach (int itemId in summaryItemIds)
			{
				if (itemId == 0)
				{
					break;
				}
				ProductStat productStat = factoryStatPool[k].productStats[itemId];
				int planetType = (int)planetFactory.planet.type;
				productStat.detailedStorageCounts[planetSlot * 4 + planetType] += planetFactory.entityStorage.count[itemId];
				if (agentActive)
				{
					gameData.history.globalFactoryStat.productStats[itemId].importStorageCount += productStat.storageCount;
					gameData.history.globalFactoryStat.productStats[itemId].exportStorageCount += planetFactory.entityStorage.count[itemId];
				}
				else
				{
					gameData.history.globalFactoryStat.productStats[itemId].exportStorageCount += productStat.storageCount;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPowerGenerationCapacites(int astroFilter)
	{
		// The reset walks every star from index 0; with a filter,
		// only stars whose first planet has a factory are reset.
		for (int i = 0; i < genCapacities.Length; i++)
		{
			if (astroFilter < 0 || gameData.galaxy.stars[i].planets[0].factoryIndex >= 0)
			{
				genCapacities[i] = 0L;
			}
		}
		for (int j = 0; j < gameData.factoryCount; j++)
		{
			if (factoryStatPool[j].active)
			{
				int starIndex = gameData.factoryPool[j].planet.star.index;
				// With a filter, a factory counts only when the factory index of its star's first
				// planet equals astroFilter; capacities are summed per star.
				if (astroFilter < 0 || gameData.factoryPool[j].planet.star.planets[0].factoryIndex == astroFilter)
				{
					genCapacities[starIndex] += factoryStatPool[j].GetGenerateCapacity();
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPowerGenerationCapacitesWithFactory(PlanetFactory factory)
	{
		if (factory.factoryStatActive)
		{
			int starIndex = factory.planet.star.index;
			// The star's entry is rebuilt as the sum over the active factories on that star.
			genCapacities[starIndex] = 0L;
			for (int i = 0; i < gameData.factoryCount; i++)
			{
				if (factoryStatPool[i].active && gameData.factoryPool[i].planet.star.index == starIndex)
				{
					genCapacities[starIndex] += factoryStatPool[i].GetGenerateCapacity();
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPowerConsumptionDemands(int astroFilter)
	{
		// Same reset and per-star summing as RefreshPowerGenerationCapacites, applied to
		// consumption demand.
		for (int i = 0; i < conDemands.Length; i++)
		{
			if (astroFilter < 0 || gameData.galaxy.stars[i].planets[0].factoryIndex >= 0)
			{
				conDemands[i] = 0L;
			}
		}
		for (int j = 0; j < gameData.factoryCount; j++)
		{
			if (factoryStatPool[j].active)
			{
				int starIndex = gameData.factoryPool[j].planet.star.index;
				if (astroFilter < 0 || gameData.factoryPool[j].planet.star.planets[0].factoryIndex == astroFilter)
				{
					conDemands[starIndex] += factoryStatPool[j].GetConsumptionDemand();
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPowerConsumptionDemandsWithFactory(PlanetFactory factory)
	{
		if (factory.factoryStatActive)
		{
			int starIndex = factory.planet.star.index;
			// Mirrors RefreshPowerGenerationCapacitesWithFactory for demand: the star's entry is
			// rebuilt from the active factories on that star.
			conDemands[starIndex] = 0L;
			for (int i = 0; i < gameData.factoryCount; i++)
			{
				if (factoryStatPool[i].active && gameData.factoryPool[i].planet.star.index == starIndex)
				{
					conDemands[starIndex] += factoryStatPool[i].GetConsumptionDemand();
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPowerNetworkGenerationCapacites(PlanetFactory factory, int netId)
	{
		if (factory.factoryStatActive)
		{
			// The net id is passed to the factory's stat only when statistics are active;
			// otherwise the call does nothing.
			factoryStatPool[factory.index].RefreshPowerNetworkGenerationCapacites(netId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPowerNetworkConsumptionDemands(PlanetFactory factory, int netId)
	{
		if (factory.factoryStatActive)
		{
			factoryStatPool[factory.index].RefreshPowerNetworkConsumptionDemands(netId);
		}
	}

	// The first time level (0: one minute ... 5: all time) at which the galaxy has produced items of the
	// type (EItemType); 6 while it has produced none.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetItemStartLevel(int itemType)
	{
		ProductStat[] stats = this.gameData.history.globalFactoryStat.productStats;
		for (int level = 0; level < 6; level++)
		{
			for (int i = 1; i < stats.Length; i++)
			{
				ItemProto item = LDB.items.Select(i);
				if (item != null && (int)item.Type == itemType && stats[i].total[level] > 0L)
				{
					return level;
				}
			}
		}
		return 6;
	}

	// The start level of the defense equipment: of the turrets and the defense items, the earlier.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetDefenseEquipmentStartLevel()
	{
		return Math.Min(this.GetItemStartLevel((int)EItemType.Turret), this.GetItemStartLevel((int)EItemType.Defense));
	}

	// A machine's peak output to its mean: the field generator window turns a consumer's energy a tick into its
	// peak power with it.
	public static float machineToPeakOutputRatio = 1f;
}
