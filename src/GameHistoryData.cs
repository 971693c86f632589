using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class GameHistoryData
{
	public GameData gameData;

	public HashSet<int> recipeUnlocked;

	public HashSet<int> enemyDropItemUnlocked;

	public HashSet<int> tutorialUnlocked;

	public Dictionary<int, TechState> techStates;

	public HashSet<int> featureKeys;

	public Dictionary<int, int> featureValues;

	public JournalSystem journalSystem;

	public SortedList<int, int> pinnedPlanets;

	public bool autoManageLabItems;

	private int currentTechValue;

	public int[] techQueue;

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

	public event Action<int, int, bool> onTechUnlocked;

	public event Action<int, double, int> onFunctionUnlocked;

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
}
