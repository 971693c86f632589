using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class GameHistoryData
{
	public GameData gameData;

	public HashSet<int> recipeUnlocked;

	public HashSet<int> enemyDropItemUnlocked;

	public HashSet<int> tutorialUnlocked;

	// What the player did with each advisor tip (read, used), by tip id.
	public TutorialTipTable tutorialTips = new TutorialTipTable();

	// The tutorials read: a bit for each tutorial id (TutorialIdToIndex gives its byte and bit).
	public byte[] finishedTutorials;

	public const int kTutorialRecordBytes = 1024;

	// The tutorial the tutorial window showed last.
	public int currentTutorial;

	// Whether history has unlocked the tutorial.
	public bool CheckTutorial(int tutorialId)
	{
		return this.tutorialUnlocked.Contains(tutorialId);
	}

	public static void TutorialIdToIndex(int tutorialId, out int index, out int bit)
	{
		index = tutorialId >> 3;
		bit = tutorialId & 7;
	}

	// The unlocked tutorials that were read are kept in the game's preferences as shown.
	public void SaveHistory()
	{
		foreach (int tutorialId in this.tutorialUnlocked)
		{
			int index;
			int bit;
			GameHistoryData.TutorialIdToIndex(tutorialId, out index, out bit);
			if (index < this.finishedTutorials.Length && (this.finishedTutorials[index] & (1 << bit)) != 0)
			{
				this.gameData.preferences.tutorialShowing.Add(tutorialId);
			}
		}
	}

	public Dictionary<int, TechState> techStates;

	// The upgrades of the techs' levels, by tech: the level before and the level after.
	public Dictionary<int, ValueTuple<int, int>> techUpgrade = new Dictionary<int, ValueTuple<int, int>>();

	public HashSet<int> featureKeys;

	public Dictionary<int, int> featureValues;

	public JournalSystem journalSystem;

	public SortedList<int, int> pinnedPlanets;

	public bool autoManageLabItems;

	private int currentTechValue;

	public int[] techQueue;

	public EnemyArmor[] enemyArmors;

	public const int MAX_LAB_LEVEL = 15;

	public const int MAX_STORAGE_LEVEL = 8;

	public int universeObserveLevel;

	public int blueprintLimit;

	public int bpReformLimit;

	public float solarSailLife;

	public float solarEnergyLossRate;

	public bool useIonLayer;

	public int inserterStackCountObsolete;

	public int inserterStackInput;

	public int inserterStackOutput;

	public bool inserterBidirectional;

	public bool beltVerticalConstruction;

	public float constructionDroneSpeed;

	public int constructionDroneMovement;

	public int autoReconstructSpeed;

	public float logisticDroneSpeed;

	public float logisticDroneSpeedScale;

	public int logisticDroneCarries;

	public float logisticShipSailSpeed;

	public float logisticShipWarpSpeed;

	public float logisticShipSpeedScale;

	public bool logisticShipWarpDrive;

	public int logisticShipCarries;

	public float logisticCourierSpeed;

	public float logisticCourierSpeedScale;

	public int logisticCourierCarries;

	public float dispenserDeliveryMaxAngle;

	public float miningCostRate;

	public float miningSpeedScale;

	public int storageLevel;

	public int labLevel;

	public int techSpeed;

	public float dysonNodeLatitude;

	public int dysonNodeAbsorbInterval;

	public long universeMatrixPointUploaded;

	public bool missionAccomplished;

	public int stationPilerLevel;

	public int remoteStationExtraStorage;

	public int localStationExtraStorage;

	public float kineticDamageScale;

	public float energyDamageScale;

	public float blastDamageScale;

	public float magneticDamageScale;

	public long planetaryATFieldEnergyRate;

	public float globalHpEnhancement;

	public float enemyDropScale;

	public int groundFleetPortCount;

	public int spaceFleetPortCount;

	public float combatDroneDamageRatio;

	public float combatDroneROFRatio;

	public float combatDroneDurabilityRatio;

	public float combatDroneSpeedRatio;

	public float combatShipDamageRatio;

	public float combatShipROFRatio;

	public float combatShipDurabilityRatio;

	public float combatShipSpeedRatio;

	public float fighterInitializeSpeedScale;

	public float minimalPropertyMultiplier;

	public float minimalDifficulty;

	public long dfTruceTimer;

	public CombatSettings combatSettings;

	public bool createWithSandboxMode;

	public ClusterPropertyData propertyData;

	public bool hasUsedPropertyBanAchievement;

	public const int kIntraplanetaryLogisticsKeyTechId = 1604;

	public const int kInterstellarLogisticsKeyTechId = 1605;

	public const int kOrbitCollecterKeyTechId = 1606;

	public const int kVeinCollecterKeyTechId = 1304;

	public const int kDeliverySystemKeyTechId = 1608;

	public const int kMarkerKeyTechId = 1105;

	public const int kFoundationKeyTechId = 1415;

	public const int kInfiniteBuildMachineTechId = 2407;

	public const int DISPENSER_RECIPE_ID = 122;

	public const int LOCAL_STATION_ID = 2103;

	public const int INTERSTELLAR_STATION_ID = 2104;

	public const int ORBIT_COLLECTER_ID = 2105;

	public const int VEIN_COLLECTER_ID = 2316;

	public const int DISPENSER_ID = 2107;

	public const int MARKER_ID = 2401;

	public const int FOUNDATION_ID = 1131;

	public const int kDysonSphereSystemKeyTechId = 1503;

	public const int RECEIVER_ID = 2208;

	public const int EJECTOR_ID = 2311;

	public const int SILO_ID = 2312;

	public const int kUltraPhotonKeyTechId = 1506;

	public const int kDysonSphereLayerPanelKeyTechId = 1522;

	public const int kStorageTechId = 1601;

	public const int kLabTechId = 1002;

	public const int kBeltTechId = 1601;

	public const int kSplitterTechId = 1602;

	public const int kCombatDroneTechId = 1819;

	public const int kCombatShipTechId = 1822;

	/// <summary>
	/// The production statistics of all the factories together.
	/// </summary>
	public FactoryProductionStat globalFactoryStat;

	public CpuTopology cpuTopology;

	public ThreadAffinityMask logicAffinity;

	public bool starmapVectorField;

	public const int kMechaColorCount = 16;

	/// <summary>
	/// The colours the player keeps for painting the mecha, kMechaColorCount of them.
	/// </summary>
	public Color32[] mechaColors;

	public bool remoteAlert;

	public bool remoteBoost;

	public float remoteCoef;

	public long gammaReceivingPower;

	public int gammaRequirement;

	public bool videoEnabled;

	/// <summary>
	/// The factor research points are counted with, 1 at the start.
	/// </summary>
	public float techPointRatio;

	public EGoalLevel goalLevel;

	public int lumenStones;

	public event Action<int, int, bool> onTechUnlocked;

	public event Action onPlayerKill;

	// Tells the listeners that the player was killed.
	public void DispatchPlayerKillEvent()
	{
		if (this.onPlayerKill != null)
		{
			this.onPlayerKill();
		}
	}

	public event Action<int, double, int> onFunctionUnlocked;

	// Every tech, hidden ones too: their ids, and in rows of 33 each tech's id while locked, -1 once
	// unlocked (and -1 past the last tech).
	public class TechUnlockTable
	{
		public int[] unlockedTechs;

		public int[] unlockArray;
	}

	public GameHistoryData.TechUnlockTable techEvenHidden
	{
		get
		{
			GameHistoryData.TechUnlockTable table = new GameHistoryData.TechUnlockTable();
			table.unlockedTechs = new List<int>(this.techStates.Keys).ToArray();
			table.unlockArray = new int[Mathf.CeilToInt((float)table.unlockedTechs.Length / 33f) * 33];
			for (int i = 0; i < table.unlockArray.Length; i++)
			{
				table.unlockArray[i] = (i < table.unlockedTechs.Length && !this.techStates[table.unlockedTechs[i]].unlocked) ? table.unlockedTechs[i] : -1;
			}
			return table;
		}
	}

	public int currentTech
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return currentTechValue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			currentTechValue = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.recipeUnlocked = new HashSet<int>();
		this.enemyDropItemUnlocked = new HashSet<int>();
		this.tutorialUnlocked = new HashSet<int>();
		this.finishedTutorials = new byte[GameHistoryData.kTutorialRecordBytes];
		this.techStates = new Dictionary<int, TechState>();
		this.featureKeys = new HashSet<int>();
		this.featureValues = new Dictionary<int, int>();
		this.pinnedPlanets = new SortedList<int, int>();
		this.techQueue = new int[8];
		this.mechaColors = new Color32[kMechaColorCount];
		this.globalFactoryStat = new FactoryProductionStat();
		this.globalFactoryStat.InitParts();
		this.cpuTopology = CpuTopology.DEFAULT_ALL;
		this.logicAffinity = ThreadAffinityMask.MASK_ALL;
	}

	/// <summary>
	/// Every tech counts this many points for each hash from now on.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetTechPointPerHashAfterReform(int uPointPerHash)
	{
		List<int> ids = new List<int>(this.techStates.Keys);
		for (int i = 0; i < ids.Count; i++)
		{
			TechState state = this.techStates[ids[i]];
			state.uPointPerHash = uPointPerHash;
			this.techStates[ids[i]] = state;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetTechPointRatio(float ratio)
	{
		this.techPointRatio = ratio;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CurrentRoundSetGoalLevel(EGoalLevel level)
	{
		this.goalLevel = level;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLumenStones(int count)
	{
		this.lumenStones = count;
	}

	/// <summary>
	/// A state for every tech of the proto set, locked, at its first level; the recipes that no tech
	/// unlocks are unlocked from the start.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetForNewGame()
	{
		this.recipeUnlocked.Clear();
		this.enemyDropItemUnlocked.Clear();
		this.tutorialUnlocked.Clear();
		this.techStates.Clear();
		this.featureKeys.Clear();
		this.featureValues.Clear();
		this.pinnedPlanets.Clear();
		Array.Clear(this.techQueue, 0, this.techQueue.Length);
		this.currentTech = 0;
		this.storageLevel = 1;
		this.labLevel = 1;
		this.techSpeed = 1;
		this.techPointRatio = 1f;
		this.goalLevel = EGoalLevel.None;
		this.lumenStones = 0;
		this.remoteAlert = false;
		this.remoteBoost = false;
		this.remoteCoef = 0f;
		this.gammaReceivingPower = 0L;
		this.gammaRequirement = 0;
		this.videoEnabled = false;
		this.starmapVectorField = false;
		Array.Clear(this.mechaColors, 0, this.mechaColors.Length);
		this.createWithSandboxMode = this.gameData.gameDesc != null && this.gameData.gameDesc.isSandboxMode;
		this.combatSettings = (this.gameData.gameDesc != null) ? this.gameData.gameDesc.combatSettings : null;
		TechProto[] techArray = LDB.techs.dataArray;
		HashSet<int> byTech = new HashSet<int>();
		for (int i = 0; i < techArray.Length; i++)
		{
			TechProto techProto = techArray[i];
			TechState state = new TechState();
			state.unlocked = false;
			state.curLevel = (techProto.Level > 0) ? techProto.Level : 0;
			state.maxLevel = (techProto.MaxLevel > 0) ? techProto.MaxLevel : state.curLevel;
			state.hashUploaded = 0L;
			state.hashNeeded = techProto.HashNeeded;
			state.uPointPerHash = 1;
			state.unlockTick = 0L;
			this.techStates[techProto.ID] = state;
			if (techProto.UnlockRecipes != null)
			{
				for (int j = 0; j < techProto.UnlockRecipes.Length; j++)
				{
					byTech.Add(techProto.UnlockRecipes[j]);
				}
			}
		}
		RecipeProto[] recipeArray = LDB.recipes.dataArray;
		for (int k = 0; k < recipeArray.Length; k++)
		{
			if (!byTech.Contains(recipeArray[k].ID))
			{
				this.recipeUnlocked.Add(recipeArray[k].ID);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool TechUnlocked(int techId)
	{
		TechState state;
		return this.techStates.TryGetValue(techId, out state) && state.unlocked;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool RecipeUnlocked(int recipeId)
	{
		return this.recipeUnlocked.Contains(recipeId);
	}

	// An item is unlocked once an unlocked recipe makes it.
	public bool ItemUnlocked(int itemId)
	{
		foreach (int recipeId in this.recipeUnlocked)
		{
			RecipeProto recipeProto = LDB.recipes.Select(recipeId);
			if (recipeProto != null && recipeProto.Results != null && Array.IndexOf(recipeProto.Results, itemId) >= 0)
			{
				return true;
			}
		}
		return false;
	}

	// The techs by id, as the goals look them up.
	public Dictionary<int, TechState> tech
	{
		get
		{
			return this.techStates;
		}
	}

	/// <summary>
	/// Marks the tech unlocked at the current game tick, unlocks its recipes, sets its values, gives its items to
	/// the player, starts the next tech of the queue, and raises onTechUnlocked.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnlockTech(int techId)
	{
		TechState state;
		if (!this.techStates.TryGetValue(techId, out state) || state.unlocked)
		{
			return;
		}
		state.unlocked = true;
		state.hashUploaded = state.hashNeeded;
		state.unlockTick = this.gameData.gameTick;
		state.unlockTime = state.curLevelTime;
		this.techStates[techId] = state;
		TechProto techProto = LDB.techs.Select(techId);
		if (techProto != null && techProto.UnlockRecipes != null)
		{
			for (int i = 0; i < techProto.UnlockRecipes.Length; i++)
			{
				this.recipeUnlocked.Add(techProto.UnlockRecipes[i]);
			}
		}
		if (techProto != null && techProto.UnlockFunctions != null)
		{
			for (int i = 0; i < techProto.UnlockFunctions.Length && i < techProto.UnlockValues.Length; i++)
			{
				this.UnlockTechFunction(techProto.UnlockFunctions[i], techProto.UnlockValues[i], state.curLevel);
			}
		}
		Player player = this.gameData.mainPlayer;
		if (techProto != null && techProto.AddItems != null && player != null)
		{
			int added;
			player.package.AddItems(techProto.AddItems, techProto.AddItemCounts, out added);
		}
		// The tech leaves the queue; the next one in it starts, or the finished tech stays shown as the current one.
		int count = 0;
		for (int j = 0; j < this.techQueue.Length; j++)
		{
			if (this.techQueue[j] != techId && this.techQueue[j] != 0)
			{
				this.techQueue[count++] = this.techQueue[j];
			}
		}
		Array.Clear(this.techQueue, count, this.techQueue.Length - count);
		if (this.currentTech == techId && count > 0)
		{
			this.currentTech = this.techQueue[0];
		}
		if (this.onTechUnlocked != null)
		{
			this.onTechUnlocked(techId, state.curLevel, true);
		}
		if (GameMain.onTechUnlocked != null)
		{
			GameMain.onTechUnlocked(techId);
		}
		this.gameData.gameLogic?.achievementLogic.NotifyOnUnlockTech(techId);
	}

	// A value that an unlocked tech sets in the history, kept by its function, with the listeners told.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnlockTechFunction(int func, double value, int level)
	{
		this.featureKeys.Add(func);
		int current;
		this.featureValues.TryGetValue(func, out current);
		this.featureValues[func] = current + (int)value;
		if (this.onFunctionUnlocked != null)
		{
			this.onFunctionUnlocked(func, value, level);
		}
	}

	// Whether the tech waits in the queue (the current tech is its first entry).
	public bool TechInQueue(int techId)
	{
		return techId != 0 && Array.IndexOf(this.techQueue, techId) >= 0;
	}

	/// <summary>
	/// The tech joins the end of the queue, after those of its pre-techs (and theirs) that are locked and not
	/// queued yet; the first tech queued becomes the current one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnqueueTech(int techId)
	{
		if (this.TechUnlocked(techId) || this.TechInQueue(techId) || !this.techStates.ContainsKey(techId))
		{
			return;
		}
		TechProto techProto = LDB.techs.Select(techId);
		if (techProto != null && techProto.PreTechs != null)
		{
			for (int i = 0; i < techProto.PreTechs.Length; i++)
			{
				this.EnqueueTech(techProto.PreTechs[i]);
			}
		}
		int count = Array.IndexOf(this.techQueue, 0);
		if (count < 0)
		{
			count = this.techQueue.Length;
			Array.Resize(ref this.techQueue, count * 2);
		}
		this.techQueue[count] = techId;
		if (count == 0)
		{
			this.currentTech = techId;
		}
	}

	// The tech at that place leaves the queue, and with it the queued techs that need it; when the current one left,
	// the next one in the queue is.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DequeueTech(int index)
	{
		int techId = this.techQueue[index];
		Array.Copy(this.techQueue, index + 1, this.techQueue, index, this.techQueue.Length - index - 1);
		this.techQueue[this.techQueue.Length - 1] = 0;
		for (int i = this.techQueue.Length - 1; i >= 0; i--)
		{
			TechProto techProto = LDB.techs.Select(this.techQueue[i]);
			if (techProto != null && techProto.PreTechs != null && Array.IndexOf(techProto.PreTechs, techId) >= 0)
			{
				this.DequeueTech(i);
			}
		}
		if (this.currentTech == techId)
		{
			this.currentTech = this.techQueue[0];
		}
	}

	// The hashes are uploaded to the tech and counted in this frame's statistics; the tech is unlocked once it has all
	// it needs.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddTechHash(int techId, TechState techState, long hash)
	{
		techState.hashUploaded += hash;
		techState.curLevelTime += hash;
		this.techStates[techId] = techState;
		this.gameData.statistics.techHashedThisFrame += (int)hash;
		if (techState.hashUploaded >= techState.hashNeeded)
		{
			this.UnlockTech(techId);
		}
	}

	// The tech is researched now: it moves to the front of the queue and becomes the current one.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StartTech(int techId)
	{
		int index = Array.IndexOf(this.techQueue, techId);
		if (index < 0)
		{
			index = Array.IndexOf(this.techQueue, 0);
			if (index < 0)
			{
				index = this.techQueue.Length;
				Array.Resize(ref this.techQueue, index * 2);
			}
		}
		Array.Copy(this.techQueue, 0, this.techQueue, 1, index);
		this.techQueue[0] = techId;
		this.currentTech = techId;
	}

	/// <summary>
	/// The research: each tech's state, the unlocked recipes, the values the techs set, the queue and the current
	/// tech. Import reads them in the same order over the states of a new game.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.techStates.Count);
		foreach (KeyValuePair<int, TechState> pair in this.techStates)
		{
			w.Write(pair.Key);
			w.Write(pair.Value.unlocked);
			w.Write(pair.Value.curLevel);
			w.Write(pair.Value.maxLevel);
			w.Write(pair.Value.hashUploaded);
			w.Write(pair.Value.hashNeeded);
			w.Write(pair.Value.uPointPerHash);
			w.Write(pair.Value.unlockTick);
		}
		w.Write(this.recipeUnlocked.Count);
		foreach (int recipeId in this.recipeUnlocked)
		{
			w.Write(recipeId);
		}
		w.Write(this.featureValues.Count);
		foreach (KeyValuePair<int, int> pair in this.featureValues)
		{
			w.Write(pair.Key);
			w.Write(pair.Value);
		}
		w.Write(this.techQueue.Length);
		for (int i = 0; i < this.techQueue.Length; i++)
		{
			w.Write(this.techQueue[i]);
		}
		w.Write(this.currentTech);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		r.ReadInt32();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int techId = r.ReadInt32();
			TechState state = new TechState();
			state.unlocked = r.ReadBoolean();
			state.curLevel = r.ReadInt32();
			state.maxLevel = r.ReadInt32();
			state.hashUploaded = r.ReadInt64();
			state.hashNeeded = r.ReadInt64();
			state.uPointPerHash = r.ReadInt32();
			state.unlockTick = r.ReadInt64();
			this.techStates[techId] = state;
		}
		this.recipeUnlocked.Clear();
		count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			this.recipeUnlocked.Add(r.ReadInt32());
		}
		count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int func = r.ReadInt32();
			this.featureKeys.Add(func);
			this.featureValues[func] = r.ReadInt32();
		}
		this.techQueue = new int[r.ReadInt32()];
		for (int i = 0; i < this.techQueue.Length; i++)
		{
			this.techQueue[i] = r.ReadInt32();
		}
		this.currentTech = r.ReadInt32();
	}

	// The grades of the monitor's sections, and whether the vertical launch is done.
	public int[] monitorSectionGrades;

	public bool verticalLaunching;

	// Whether the solar latitude of the layer is defined (no layer's is).
	public bool DysonLayerSolarLatDefined(int layerId)
	{
		return false;
	}

	// The distance (in light years) of the galaxy's farthest star from its centre.
	public double universeRadius
	{
		get
		{
			double radius = 0.0;
			GalaxyData galaxy = (this.gameData != null) ? this.gameData.galaxy : null;
			for (int i = 0; galaxy != null && i < galaxy.starCount; i++)
			{
				radius = System.Math.Max(radius, galaxy.stars[i].position.magnitude);
			}
			return radius;
		}
	}
	// The colour of the warp's astro particles.
	public UnityEngine.Color particle7Color = UnityEngine.Color.white;

	// The planetary shields of the planets of a star, by planet; nothing in the game fills them.
	public EnergyShieldData[] energyShields = new EnergyShieldData[0];

	// The values each entity keeps in PlanetFactory.entityNeeds: six toggle slots and two more.
	public const int number_of_vec_star = 8;

	// The tech is unlocked and its level has reached the given one.
	public bool TechUnlockedAtLevel(int techId, int level)
	{
		TechState state;
		return this.techStates.TryGetValue(techId, out state) && state.unlocked && state.curLevel >= level;
	}
}
