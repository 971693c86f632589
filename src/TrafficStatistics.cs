/*
 * Routes item traffic counts to per-star and per-planet AstroTrafficStat pools. Each Register
 * method looks up the pool entry by id and skips the call when that slot is empty. The id must
 * still fall inside the array, or indexing throws. The onItemChange event is kept in a private
 * delegate field, and the constants describe the tick spans of the statistics levels.
 */
using System;
using System.IO;
using System.Threading;

public class TrafficStatistics
{
	public event Action onItemChange
	{
		add
		{
			// A lock-free add: the delegate is combined and swapped in with CompareExchange, and
			// the loop retries whenever another thread changed the field in the meantime.
			Action action = this.onItemChangeHandler;
			Action action2;
			do
			{
				action2 = action;
				Action action3 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onItemChangeHandler, action3, action2);
			}
			while (action != action2);
		}
		remove
		{
			// Removal uses the same compare-and-swap retry, so concurrent add and remove calls do
			// not lose each other's changes.
			Action action = this.onItemChangeHandler;
			Action action2;
			do
			{
				action2 = action;
				Action action3 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onItemChangeHandler, action3, action2);
			}
			while (action != action2);
		}
	}

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.starTrafficPool = new AstroTrafficStat[_gameData.galaxy.starCount + 1];
		this.factoryTrafficPool = new AstroTrafficStat[_gameData.galaxy.astrosTotalCount];
	}

	/// <summary>
	/// Each planet with a factory, and its star, gets its traffic stat (by planet id and star id) at the
	/// first tick that finds it; the registers of every stat are cleared for the tick.
	/// </summary>
	public void PrepareTick(long time)
	{
		for (int i = 0; i < this.gameData.factoryCount; i++)
		{
			PlanetData planet = this.gameData.factories[i].planet;
			if (this.factoryTrafficPool[planet.id] == null)
			{
				this.factoryTrafficPool[planet.id] = new AstroTrafficStat();
				this.factoryTrafficPool[planet.id].Init();
			}
			if (this.starTrafficPool[planet.star.id] == null)
			{
				this.starTrafficPool[planet.star.id] = new AstroTrafficStat();
				this.starTrafficPool[planet.star.id].Init();
			}
		}
		foreach (AstroTrafficStat stat in this.starTrafficPool)
		{
			stat?.PrepareTick(time);
		}
		foreach (AstroTrafficStat stat in this.factoryTrafficPool)
		{
			stat?.PrepareTick(time);
		}
	}

	/// <summary>
	/// The counts registered in the tick go to the totals of each stat.
	/// </summary>
	public void GameTick(long time)
	{
		foreach (AstroTrafficStat stat in this.starTrafficPool)
		{
			stat?.AfterTick();
		}
		foreach (AstroTrafficStat stat in this.factoryTrafficPool)
		{
			stat?.AfterTick();
		}
	}

	public void Free()
	{
	}

	public void Export(BinaryWriter w)
	{
	}

	public void Import(BinaryReader r)
	{
	}

	public void RegisterStarInputStat(int starId, int itemId, int count)
	{
		// A null slot means the star has no traffic stat, and its counts are dropped without
		// error.
		if (this.starTrafficPool[starId] == null)
		{
			return;
		}
		this.starTrafficPool[starId].RegisterInput(itemId, count);
	}

	public void RegisterStarOutputStat(int starId, int itemId, int count)
	{
		if (this.starTrafficPool[starId] == null)
		{
			return;
		}
		this.starTrafficPool[starId].RegisterOutput(itemId, count);
	}

	public void RegisterStarInternalStat(int starId, int itemId, int count)
	{
		if (this.starTrafficPool[starId] == null)
		{
			return;
		}
		this.starTrafficPool[starId].RegisterInternal(itemId, count);
	}

	public void RegisterPlanetInputStat(int planetId, int itemId, int count)
	{
		// Planet traffic uses the separate factory pool, and planetId indexes it directly.
		if (this.factoryTrafficPool[planetId] == null)
		{
			return;
		}
		this.factoryTrafficPool[planetId].RegisterInput(itemId, count);
	}

	public void RegisterPlanetOutputStat(int planetId, int itemId, int count)
	{
		if (this.factoryTrafficPool[planetId] == null)
		{
			return;
		}
		this.factoryTrafficPool[planetId].RegisterOutput(itemId, count);
	}

	public void RegisterPlanetInternalStat(int planetId, int itemId, int count)
	{
		if (this.factoryTrafficPool[planetId] == null)
		{
			return;
		}
		this.factoryTrafficPool[planetId].RegisterInternal(itemId, count);
	}

	/// <summary>
	/// Makes the station stationId the receiver of the traffic statistics in slot index; false when
	/// the slot or the station id is not valid.
	/// </summary>
	public bool SetStatReceiverStation(int index, int stationId)
	{
		if (index < 0 || stationId <= 0)
		{
			return false;
		}
		if (this.statReceiverStations == null || this.statReceiverStations.Length <= index)
		{
			Array.Resize(ref this.statReceiverStations, index + 1);
		}
		this.statReceiverStations[index] = stationId;
		return true;
	}

	/// <summary>
	/// The station receiving the traffic statistics of each slot; 0 for none.
	/// </summary>
	public int[] statReceiverStations;

	public GameData gameData;

	public AstroTrafficStat[] starTrafficPool;

	public AstroTrafficStat[] factoryTrafficPool;

	public const int STAT_LEVEL_COUNT = 6;

	public const int LEVEL_LENGTH = 60;

	/// <summary>
	/// Equals STAT_LEVEL_COUNT times LEVEL_LENGTH, 6 × 60 = 360.
	/// </summary>
	public const int GROUP_LENGTH = 360;

	public const int TOTAL_LEVEL = 7;

	public const int LEVEL0_TICK = 10;

	public const int LEVEL1_TICK = 60;

	public const int LEVEL2_TICK = 600;

	public const int LEVEL3_TICK = 3600;

	public const int LEVEL4_TICK = 36000;

	public const int LEVEL5_TICK = 360000;

	/// <summary>
	/// From level 1 up, each level's tick span is ten times its record tick; for example,
	/// LEVEL3_TICK 3600 is ten times LEVEL3_RECORD_TICK 360.
	/// </summary>
	public const int LEVEL1_RECORD_TICK = 6;

	public const int LEVEL2_RECORD_TICK = 60;

	public const int LEVEL3_RECORD_TICK = 360;

	public const int LEVEL4_RECORD_TICK = 3600;

	public const int LEVEL5_RECORD_TICK = 36000;

	private Action onItemChangeHandler;
}
