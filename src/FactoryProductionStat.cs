using System;
using System.IO;
using System.Runtime.CompilerServices;

public struct FactoryProductionStat
{
	public bool active;

	/// <summary>
	/// The factory whose production this stat counts; SetFactory sets it.
	/// </summary>
	public PlanetFactory planetLogic;

	/// <summary>
	/// A factory that counts on behalf of this one; null when there is none.
	/// </summary>
	public PlanetFactory agent;

	/// <summary>
	/// One record per item, indexed by item id.
	/// </summary>
	public ProductStat[] productStats;

	/// <summary>
	/// Items made and used in this factory during the current tick, indexed by item id; PrepareStart
	/// clears them and GameTick adds them to productStats.
	/// </summary>
	public int[] productRegister;

	public int[] consumeRegister;

	/// <summary>
	/// The items this factory has ever made or used, with their summed counts; a stat whose parts
	/// were never made answers an empty bundle.
	/// </summary>
	public ItemBundle productions
	{
		get
		{
			return this._productions ?? (this._productions = new ItemBundle(16));
		}
	}

	public ItemBundle consumptions
	{
		get
		{
			return this._consumptions ?? (this._consumptions = new ItemBundle(16));
		}
	}

	private ItemBundle _productions;

	private ItemBundle _consumptions;

	/// <summary>
	/// Generation capacity and consumption demand of each power network, indexed by network id.
	/// </summary>
	public long[] netGenCapacities;

	public long[] netConDemands;

	public long genCapacity;

	public long conDemand;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitParts()
	{
		int itemCount = FactoryProductionStat.ItemIdLimit();
		this.productStats = new ProductStat[itemCount];
		for (int i = 0; i < itemCount; i++)
		{
			this.productStats[i] = new ProductStat();
			this.productStats[i].Init(i);
		}
		this.productRegister = new int[itemCount];
		this.consumeRegister = new int[itemCount];
		this._productions = new ItemBundle(16);
		this._consumptions = new ItemBundle(16);
		this.netGenCapacities = new long[8];
		this.netConDemands = new long[8];
		this.genCapacity = 0L;
		this.conDemand = 0L;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFactory(PlanetFactory factory)
	{
		if (this.productStats == null)
		{
			this.InitParts();
		}
		this.planetLogic = factory;
		this.active = factory != null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		if (this.productStats != null)
		{
			for (int i = 0; i < this.productStats.Length; i++)
			{
				if (this.productStats[i] != null)
				{
					this.productStats[i].Free();
				}
			}
		}
		this.productStats = null;
		this.productRegister = null;
		this.consumeRegister = null;
		this._productions = null;
		this._consumptions = null;
		this.netGenCapacities = null;
		this.netConDemands = null;
		this.genCapacity = 0L;
		this.conDemand = 0L;
		this.planetLogic = null;
		this.agent = null;
		this.active = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareStart()
	{
		if (this.productRegister != null)
		{
			Array.Clear(this.productRegister, 0, this.productRegister.Length);
		}
		if (this.consumeRegister != null)
		{
			Array.Clear(this.consumeRegister, 0, this.consumeRegister.Length);
		}
	}

	/// <summary>
	/// Adds this tick's registers to the item records. Level L (0 to 5) of an item's count buffer
	/// holds ProductionStatistics.LEVEL_LENGTH slots from L * LEVEL_LENGTH; its cursor moves one
	/// slot on every tick that is a multiple of the level's tick span, and the slot it moves to
	/// starts from zero. total[0] and total[1] sum all that was made and used.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
		if (this.productStats == null || this.productRegister == null || this.consumeRegister == null)
		{
			return;
		}
		int itemCount = this.productStats.Length;
		for (int i = 0; i < itemCount; i++)
		{
			ProductStat productStat = this.productStats[i];
			for (int level = 0; level < ProductionStatistics.STAT_LEVEL_COUNT; level++)
			{
				if (time % FactoryProductionStat.LevelTick(level) == 0L)
				{
					productStat.cursor[level] = (productStat.cursor[level] + 1) % ProductionStatistics.LEVEL_LENGTH;
					productStat.count[level * ProductionStatistics.LEVEL_LENGTH + productStat.cursor[level]] = 0;
				}
			}
			int produced = this.productRegister[i];
			int consumed = this.consumeRegister[i];
			if (produced == 0 && consumed == 0)
			{
				continue;
			}
			if (produced != 0)
			{
				for (int level = 0; level < ProductionStatistics.STAT_LEVEL_COUNT; level++)
				{
					productStat.count[level * ProductionStatistics.LEVEL_LENGTH + productStat.cursor[level]] += produced;
				}
				productStat.total[0] += produced;
				this.productions.Alloc(this.productions.count + 1);
				this.productions.AddItemCount(i, produced);
			}
			if (consumed != 0)
			{
				productStat.total[1] += consumed;
				this.consumptions.Alloc(this.consumptions.count + 1);
				this.consumptions.AddItemCount(i, consumed);
			}
		}
	}

	/// <summary>
	/// Counts the miners of the factory into the reference speeds. The factory system keeps no
	/// miners, so only the miner flag of the pass is left: nothing is added.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CalculateMiner(PlanetFactory factory)
	{
	}

	/// <summary>
	/// Rebuilds the reference speeds (per second) and the producer and consumer counts of every
	/// item from the recipes the factory's assemblers run.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CalculateRates(PlanetFactory factory)
	{
		if (this.productStats == null)
		{
			return;
		}
		for (int i = 0; i < this.productStats.Length; i++)
		{
			this.productStats[i].refProductSpeed = 0f;
			this.productStats[i].refConsumeSpeed = 0f;
			this.productStats[i].productionCount = 0;
			this.productStats[i].consumptionCount = 0;
		}
		if (factory == null || factory.factorySystem == null || factory.factorySystem.assemblerPool == null)
		{
			return;
		}
		AssemblerComponent[] assemblerPool = factory.factorySystem.assemblerPool;
		for (int j = 0; j < assemblerPool.Length; j++)
		{
			if (assemblerPool[j].id <= 0 || assemblerPool[j].curRecipeId <= 0)
			{
				continue;
			}
			RecipeProto recipe = LDB.recipes.Select(assemblerPool[j].curRecipeId);
			if (recipe == null || recipe.TimeSpend <= 0)
			{
				continue;
			}
			float cyclesPerSecond = 60f / (float)recipe.TimeSpend;
			if (recipe.Results != null)
			{
				for (int k = 0; k < recipe.Results.Length; k++)
				{
					int itemId = recipe.Results[k];
					if (itemId > 0 && itemId < this.productStats.Length)
					{
						this.productStats[itemId].refProductSpeed += (float)recipe.ResultCounts[k] * cyclesPerSecond;
						this.productStats[itemId].productionCount++;
					}
				}
			}
			if (recipe.Items != null)
			{
				for (int k = 0; k < recipe.Items.Length; k++)
				{
					int itemId = recipe.Items[k];
					if (itemId > 0 && itemId < this.productStats.Length)
					{
						this.productStats[itemId].refConsumeSpeed += (float)recipe.ItemCounts[k] * cyclesPerSecond;
						this.productStats[itemId].consumptionCount++;
					}
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public long GetGenerateCapacity()
	{
		return this.genCapacity;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public long GetConsumptionDemand()
	{
		return this.conDemand;
	}

	/// <summary>
	/// Sums the generation capacity of the power networks: only network netId when it is positive,
	/// every network otherwise.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPowerNetworkGenerationCapacites(int netId)
	{
		this.genCapacity = FactoryProductionStat.SumNets(this.netGenCapacities, netId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPowerNetworkConsumptionDemands(int netId)
	{
		this.conDemand = FactoryProductionStat.SumNets(this.netConDemands, netId);
	}

	/// <summary>
	/// Writes a version int, the active flag, the item records with their count first, then the
	/// power capacity and demand; Import reads them in the same order.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(Stream s, BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.active);
		int itemCount = (this.productStats != null) ? this.productStats.Length : 0;
		w.Write(itemCount);
		for (int i = 0; i < itemCount; i++)
		{
			this.productStats[i].Export(s, w);
		}
		w.Write(this.genCapacity);
		w.Write(this.conDemand);
	}

	/// <summary>
	/// Saved records past the current item count are read into a spare record and dropped, so the
	/// stream stays aligned.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(Stream s, BinaryReader r)
	{
		r.ReadInt32();
		this.active = r.ReadBoolean();
		if (this.productStats == null)
		{
			this.InitParts();
		}
		int itemCount = r.ReadInt32();
		for (int i = 0; i < itemCount; i++)
		{
			if (i < this.productStats.Length)
			{
				this.productStats[i].Import(s, r);
			}
			else
			{
				ProductStat spare = new ProductStat();
				spare.Init(true);
				spare.Import(s, r);
			}
		}
		this.genCapacity = r.ReadInt64();
		this.conDemand = r.ReadInt64();
	}

	private static long SumNets(long[] values, int netId)
	{
		long sum = 0L;
		if (values == null)
		{
			return sum;
		}
		for (int i = 0; i < values.Length; i++)
		{
			if (netId <= 0 || i == netId)
			{
				sum += values[i];
			}
		}
		return sum;
	}

	private static int LevelTick(int level)
	{
		switch (level)
		{
		case 0:
			return ProductionStatistics.LEVEL0_TICK;
		case 1:
			return ProductionStatistics.LEVEL1_TICK;
		case 2:
			return ProductionStatistics.LEVEL2_TICK;
		case 3:
			return ProductionStatistics.LEVEL3_TICK;
		case 4:
			return ProductionStatistics.LEVEL4_TICK;
		default:
			return ProductionStatistics.LEVEL5_TICK;
		}
	}

	/// <summary>
	/// One more than the highest item id, so that an array of this length is indexed by item id.
	/// </summary>
	private static int ItemIdLimit()
	{
		int limit = 0;
		ItemProto[] dataArray = LDB.items.dataArray;
		if (dataArray == null)
		{
			return limit;
		}
		for (int i = 0; i < dataArray.Length; i++)
		{
			if (dataArray[i].ID >= limit)
			{
				limit = dataArray[i].ID + 1;
			}
		}
		return limit;
	}

	// The gamma (ray receiver) output counted for this factory; nothing in the game counts it.
	public int gammaCount;
}
