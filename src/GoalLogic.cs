using System;
using System.Collections.Generic;
using UnityEngine;

public class GoalLogic
{
	public GameData gameData;

	public GoalSystem goalSystem;

	// The goal determinators, by goal id.
	public Dictionary<int, GoalDeterminator> determinators;

	// The goals of the game, from their resource; null when there is none.
	public GoalProtoSet goalProtos;

	// What the groups read of the game, counted each tick: the entities of all factories, their oil
	// extractors, and the items those extractors made.
	public int factorySize;

	public int oilWellNum;

	public long oilExtractNum;

	// The nodes of all Dyson spheres, counted each tick; and the nodes of a sphere that one player holds
	// alone, which nothing in the game counts.
	public int dysonNodeNum;

	public long dysonMonopolyNodeNum;

	// The totals made of iron ingots, copper ingots and magnetic coils, and the planetary (0) and interstellar
	// (1) logistics stations, counted each tick.
	public long ironIngotTotal;

	public long copperIngotTotal;

	public long magneticCoilTotal;

	public int[] logisticStationCount = new int[2];

	// What nothing in the game counts or sets: the uses of a fast fill-up and of a speed-up, the item
	// consumers, the pinned items, the cosmic dust, whether the control goal runs as a course, and the name
	// of the statistics goal the player is on.
	public int fastFillUpUseCount;

	public int speedUpUseCount;

	public int itemConsumerNum;

	public int itemConsumerCount;

	public bool pinitemMore10000;

	public bool sawPinItems;

	public long cosmicDust;

	public bool ControlIsCourse;

	public string currentStatName;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		if (_gameData.goalSystem == null)
		{
			_gameData.goalSystem = new GoalSystem();
		}
		this.goalSystem = _gameData.goalSystem;
		this.goalSystem.gameData = _gameData;
		this.goalSystem.goalLogic = this;
		this.determinators = new Dictionary<int, GoalDeterminator>();
		this.goalProtos = Resources.Load<GoalProtoSet>("Prototypes/GoalProtoSet");
		if (this.goalProtos != null)
		{
			this.goalProtos.OnAfterDeserialize();
		}
	}

	public void Free()
	{
		if (this.determinators != null)
		{
			foreach (GoalDeterminator determinator in this.determinators.Values)
			{
				determinator.Free();
			}
			this.determinators.Clear();
		}
		if (this.goalSystem != null)
		{
			this.goalSystem.determinators.Clear();
			this.goalSystem.goalLogic = null;
			this.goalSystem = null;
		}
		this.goalProtos = null;
		this.gameData = null;
	}

	public void GameTick(long time)
	{
		if (this.determinators == null)
		{
			return;
		}
		this.RegisterReachedGoals();
		this.CountFactories();
		// An ignored goal is determined again: a determinator ignores its goal while the goal's condition waits (its
		// tech not queued or researched yet).
		foreach (GoalDeterminator determinator in this.determinators.Values)
		{
			if (determinator.inited && (determinator.isInitedAndNotFinished || determinator.goalData.isIgnored))
			{
				determinator.GameTick(time);
			}
		}
	}

	public void CountFactories()
	{
		this.factorySize = 0;
		this.oilWellNum = 0;
		this.oilExtractNum = 0L;
		this.dysonNodeNum = 0;
		this.ironIngotTotal = this.ItemTotal(1101);
		this.copperIngotTotal = this.ItemTotal(1104);
		this.magneticCoilTotal = this.ItemTotal(1202);
		this.logisticStationCount[0] = 0;
		this.logisticStationCount[1] = 0;
		DysonSphere[] spheres = this.gameData.dysonSpheres;
		for (int i = 0; spheres != null && i < spheres.Length; i++)
		{
			for (int l = 0; spheres[i] != null && spheres[i].layersIdBased != null && l < spheres[i].layersIdBased.Length; l++)
			{
				DysonSphereLayer layer = spheres[i].layersIdBased[l];
				for (int j = 1; layer != null && j < layer.nodeCursor; j++)
				{
					if (layer.nodePool[j] != null && layer.nodePool[j].id == j)
					{
						this.dysonNodeNum++;
					}
				}
			}
		}
		for (int i = 0; i < this.gameData.factoryCount; i++)
		{
			PlanetFactory factory = this.gameData.factories[i];
			if (factory == null)
			{
				continue;
			}
			this.factorySize += factory.entityCursor - 1 - factory.entityRecycleCursor;
			for (int j = 1; factory.transport.stationPool != null && j < factory.transport.stationCursor; j++)
			{
				StationComponent station = factory.transport.stationPool[j];
				if (station != null && station.id == j)
				{
					this.logisticStationCount[station.isStellar ? 1 : 0]++;
				}
			}
			int oilItemId = 0;
			for (int j = 1; j < factory.factorySystem.minerCursor; j++)
			{
				MinerComponent miner = factory.factorySystem.minerPool[j];
				if (miner.id == j && miner.type == EMinerType.Oil)
				{
					this.oilWellNum++;
					oilItemId = miner.productId;
				}
			}
			FactoryProductionStat[] stats = this.gameData.statistics.production.factoryStatPool;
			if (oilItemId > 0 && factory.index < stats.Length && stats[factory.index].productStats != null)
			{
				this.oilExtractNum += stats[factory.index].productStats[oilItemId].total[0];
			}
		}
	}

	// The total made of an item in all factories, from their production statistics.
	public long ItemTotal(int itemId)
	{
		long total = 0L;
		FactoryProductionStat[] stats = this.gameData.statistics.production.factoryStatPool;
		for (int i = 0; i < this.gameData.factoryCount && i < stats.Length; i++)
		{
			if (stats[i].productStats != null && itemId < stats[i].productStats.Length && stats[i].productStats[itemId] != null)
			{
				total += stats[i].productStats[itemId].total[0];
			}
		}
		return total;
	}

	// The goal is complete and was reached at the given level or above.
	public bool IsGoalCompleteAtLevel(int protoId, int level)
	{
		return this.IsGoalComplete(protoId) && this.Determinator(protoId).goalData.curLevel >= level;
	}

	// The factories that the focuser goal asks for are built: its goal is complete.
	public bool IsFinishFocuserRelatedFactory(int protoId)
	{
		return this.IsGoalComplete(protoId);
	}

	// The factories have grown to the size that the goal's first parameter asks for.
	public bool IsMeetDoFactoryLvUp(int protoId)
	{
		GoalDeterminator determinator = this.Determinator(protoId);
		return determinator != null && determinator.goalData.parameters.Length > 0 && this.factorySize >= determinator.goalData.parameters[0];
	}

	// The enemies of a model on the planet the player stands on.
	public int CountSpecificEnemyAtPlanet(int modelIndex)
	{
		PlanetFactory factory = (GameMain.localPlanet != null) ? GameMain.localPlanet.factory : null;
		if (factory == null || factory.enemySystem == null || factory.enemySystem.pool == null)
		{
			return 0;
		}
		int count = 0;
		for (int i = 1; i < factory.enemyCursor && i < factory.enemySystem.pool.Length; i++)
		{
			if (factory.enemySystem.pool[i].id == i && factory.enemySystem.pool[i].modelIndex == modelIndex)
			{
				count++;
			}
		}
		return count;
	}

	public void LogMsg(string msg)
	{
		Debug.Log(msg);
	}

	public void LogErr(string msg)
	{
		Debug.LogError(msg);
	}

	// The goal level is set once the game has begun: each goal whose level the game reaches gets its
	// determinator.
	public void RegisterReachedGoals()
	{
		if (this.goalProtos == null || GameMain.instance == null || GameMain.gameScenario == null)
		{
			return;
		}
		GoalProto[] protos = this.goalProtos.dataArray;
		for (int i = 0; i < protos.Length; i++)
		{
			GoalProto proto = protos[i];
			if (!this.determinators.ContainsKey(proto.ID) && GameMain.instance.GetGoalLevelReached(proto.Level))
			{
				this.Register(this.NewGoalData(proto));
			}
		}
	}

	public GoalData NewGoalData(GoalProto proto)
	{
		GoalData goalData = new GoalData();
		goalData.protoId = proto.ID;
		goalData.className = proto.DeterminatorName;
		goalData.name = proto.name;
		goalData.curLevel = (int)GameMain.gameScenario._goalLevel;
		goalData.parameters = proto.DeterminatorParams ?? new long[0];
		goalData.parameters2 = goalData.parameters;
		goalData.children = proto.Childs ?? new int[0];
		goalData.parent = (proto.ParentId > 0) ? new int[] { proto.ParentId } : new int[0];
		goalData.goalTrunkData = new GoalData.TrunkData();
		goalData.goalTrunkData.proto = proto;
		return goalData;
	}

	// Makes the determinator of a goal from the class its data names, and starts it.
	public GoalDeterminator Register(GoalData goalData)
	{
		Type type = typeof(GoalDeterminator).Assembly.GetType(goalData.className ?? string.Empty);
		if (type == null || !typeof(GoalDeterminator).IsAssignableFrom(type))
		{
			return null;
		}
		GoalDeterminator determinator = (GoalDeterminator)Activator.CreateInstance(type);
		determinator.goalLogic = this;
		determinator.goalSystem = this.goalSystem;
		determinator.goalData = goalData;
		goalData.goalLogicSystem = this;
		if (goalData.curStage == EGoalStage.None)
		{
			goalData.curStage = EGoalStage.Incomplete;
		}
		this.determinators[goalData.protoId] = determinator;
		if (determinator is GD_Group)
		{
			this.goalSystem.determinators[goalData.protoId] = (GD_Group)determinator;
		}
		determinator.Init(this.gameData, goalData.protoId, goalData.parameters);
		return determinator;
	}

	public GoalDeterminator Determinator(int protoId)
	{
		GoalDeterminator determinator;
		if (this.determinators != null && this.determinators.TryGetValue(protoId, out determinator))
		{
			return determinator;
		}
		return null;
	}

	public bool IsGoalComplete(int protoId)
	{
		GoalDeterminator determinator = this.Determinator(protoId);
		return determinator != null && determinator.goalData.curStage == EGoalStage.Complete;
	}

	// The goal is determined now (the times are how long its tip fades in and out).
	public void SetGoalAsDetermined(int protoId, float fadeIn, float fadeOut)
	{
		GoalDeterminator determinator = this.Determinator(protoId);
		if (determinator != null)
		{
			determinator.Determine();
		}
	}

	// The player sets a goal aside, or takes it up again.
	public void SetManualIgnore(GoalData goalData, bool ignore)
	{
		goalData.isManualIgnore = ignore;
	}

	public void SetActive(GoalData goalData, bool active)
	{
		goalData.isManualIgnore = !active;
	}

	// The turret ammo items, 1 once one is found in a factory's storage (nothing in the game names them), and
	// the reconstruction boosters counted there.
	public Dictionary<int, int> turretAmmoList = new Dictionary<int, int>();

	public long reconstructionBoosterCount;

	// For each vein product of the goal of that id, whether a miner of the factory system mines it (working
	// ones only when asked).
	public bool[] GetCoveredVein(int goalId, FactorySystem factorySystem, bool onlyWorking)
	{
		GoalDeterminator determinator = this.Determinator(goalId);
		long[] products = (determinator != null) ? determinator.goalData.parameters : new long[0];
		bool[] covered = new bool[products.Length];
		for (int j = 1; j < factorySystem.minerCursor; j++)
		{
			MinerComponent miner = factorySystem.minerPool[j];
			for (int i = 0; miner.id == j && i < products.Length; i++)
			{
				if (products[i] > 0 && miner.productId == products[i] && (!onlyWorking || miner.workstate == EWorkState.Running))
				{
					covered[i] = true;
				}
			}
		}
		return covered;
	}

	// The veins that the miners of the factory system cover for those products (all covered veins when asked).
	public int GetCoveredCells(int goalId, FactorySystem factorySystem, bool onlyWorking, bool allVeins)
	{
		GoalDeterminator determinator = this.Determinator(goalId);
		long[] products = (determinator != null) ? determinator.goalData.parameters : new long[0];
		int cells = 0;
		for (int j = 1; j < factorySystem.minerCursor; j++)
		{
			MinerComponent miner = factorySystem.minerPool[j];
			if (miner.id == j && (!onlyWorking || miner.workstate == EWorkState.Running) && (allVeins || System.Array.IndexOf(products, (long)miner.productId) >= 0))
			{
				cells += miner.veinCount;
			}
		}
		return cells;
	}

	// A miner of any factory mines the product and is working.
	public bool IsMinerWorking(long productId)
	{
		for (int i = 0; i < this.gameData.factoryCount; i++)
		{
			FactorySystem factorySystem = (this.gameData.factories[i] != null) ? this.gameData.factories[i].factorySystem : null;
			for (int j = 1; factorySystem != null && j < factorySystem.minerCursor; j++)
			{
				if (factorySystem.minerPool[j].id == j && factorySystem.minerPool[j].productId == productId && factorySystem.minerPool[j].workstate == EWorkState.Running)
				{
					return true;
				}
			}
		}
		return false;
	}
}
