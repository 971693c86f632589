using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct GameOption
{
	public Resolution resolution;

	public EOptionDisplayMode displayMode;

	public bool vSync;

	public int maxFps;

	public bool imfxMasterToggle;

	public int bloomLevel;

	public bool ssao;

	public int msaa;

	public bool fxaa;

	public int shadowMode;

	public bool terrainShadow;

	public float dof;

	public int nephogram;

	public int cloud;

	public int wreckageLimit;

	public float wreckageNormalizedLifeTime;

	public bool dithering;

	public float audioVolume;

	public float soundVolume;

	public float combatVolume;

	public float alertVolume;

	public float ambientVolume;

	public float musicVolume;

	public float dfAssaultAlertVolume;

	public float mechaAlertVolume;

	public float mechaVolume;

	public float broadcastWarningVolume;

	public int[] broadcastVocalStyles;

	public bool backgroundMute;

	public int autoSaveTime;

	public float camRotSensX;

	public float camRotSensY;

	public float camZoomSens;

	public int buildingWarningMask;

	public bool showTechQueue;

	public bool buildTargetAutoMove;

	public int buildingViewMode;

	public int uiLayoutHeight;

	public bool showDemolishContainerQuery;

	public bool milkyWayActivated;

	public EUploadDataToMilkyWay dataUploadToMilkyWay;

	public bool backgroundPause;

	public int threadCount;

	public bool parallelFrameworkEnabled;

	public int parallelThreadCount;

	public ThreadAffinityStrategy threadAffinityStrategy;

	public BarrierWaitingStrategy threadBarrierStrategy;

	public ThreadAffinityMask customMainThreadAffinityMask;

	public ThreadAffinityMask[] customWorkerThreadAffinityMasks;

	public CombineKey[] overrideKeys;

	public bool[] overrideKeysChanged;

	public int languageLCID;

	public int tipLevel;

	public bool advisorTips;

	public bool openCg;

	public static bool newlyCreated;

	public const int CURR_VERSION = 6;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefault()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultGraphic()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultAudio()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultGameplay()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitKeys()
	{
		this.overrideKeys = new CombineKey[CombineKeyTable.Table.Length];
		this.overrideKeysChanged = new bool[CombineKeyTable.Table.Length];
		this.SetDefaultKeys();
		BuiltInKeys.overrided = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FreeKeys()
	{
		this.overrideKeys = null;
		this.overrideKeysChanged = null;
		BuiltInKeys.overrided = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultKeys()
	{
		for (int i = 0; i < this.overrideKeys.Length; i++)
		{
			this.overrideKeys[i] = CombineKeyTable.Table[i].key;
			this.overrideKeysChanged[i] = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDefaultMisc()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ImportXML(string xmlPath)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExportXML(System.Xml.XmlWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadGlobal()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveGlobal()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Apply()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EnsureSafeOption(CpuTopology cpuTopology)
	{
		throw null;
	}
}

public class GamePrefsData
{
	public GameData gameData;

	public VectorLF3 cameraUPos;

	public Quaternion cameraURot;

	public int reformBrushSize;

	public int reformBrushType;

	public int reformBrushDecalType;

	public int reformBrushColor;

	public bool reformBuryVeins;

	public Dictionary<int, int> replicatorMultipliers;

	public HashSet<int> tutorialShowing;

	public Dictionary<int, string> astroNameOverride;

	public Dictionary<int, int> pickFilters;

	public HashSet<int> enemyDropBans;

	public HashSet<int> trackedEnemyClusters;

	public bool detailPower;

	public bool detailVein;

	public bool detailSpaceGuide;

	public bool detailDefense;

	public bool detailSign;

	public bool detailIcon;

	public bool detailLight;

	public bool detailHpBar;

	public int upgradeLevel;

	public int upgradeCursorType;

	public int upgradeCursorSize;

	public bool upgradeFilterFacility;

	public bool upgradeFilterBelt;

	public bool upgradeFilterInserter;

	public int dismantleCursorType;

	public int dismantleCursorSize;

	public bool dismantleFilterFacility;

	public bool dismantleFilterBelt;

	public bool dismantleFilterInserter;

	public bool blueprintSelectReform;

	public bool blueprintSelectUndecalReforms;

	public bool blueprintReformPartialPaste;

	public bool blueprintReformFillOnly;

	public bool blueprintSaveReform;

	public bool blueprintQuickPaste;

	public bool blueprintUseReforms;

	public bool blueprintUsePalette;

	public bool blueprintAutoBuryBase;

	public bool dysonSphereHideFarSideInEditor;

	public bool dysonSphereHideRocketBodies;

	public bool techTreeShowProperty;

	public int turretBurstMode;

	public int fastBuildBatchSize;

	public bool instantDismantle;

	public bool sandboxIsDirectlyObtain;

	public bool sandboxDirectlyObtainIsStack;

	public ControlPanelFilter uiControlPanelFilter;

	public HashSet<int> uiControlPanelAstroExpands;

	public long uiControlPanelInterstellarPairing;

	public long uiControlPanelIntraplanetaryPairing;

	public int uiControlPanelIntraplanetaryPairingPlanetId;

	public long uiControlPanelDispenserPairing;

	public int uiControlPanelDispenserPairingPlanetId;

	public int dfMonitorDisplayMode;

	public EUIGoalPanelState uiGoalPanelState;

	public HashSet<int> markerSelectedColor;

	public bool autoOpenDashboardOnAddStatPlan;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.replicatorMultipliers = new Dictionary<int, int>();
		this.tutorialShowing = new HashSet<int>();
		this.astroNameOverride = new Dictionary<int, string>();
		this.pickFilters = new Dictionary<int, int>();
		this.enemyDropBans = new HashSet<int>();
		this.trackedEnemyClusters = new HashSet<int>();
		this.uiControlPanelAstroExpands = new HashSet<int>();
		this.markerSelectedColor = new HashSet<int>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		this.replicatorMultipliers = null;
		this.tutorialShowing = null;
		this.astroNameOverride = null;
		this.pickFilters = null;
		this.enemyDropBans = null;
		this.trackedEnemyClusters = null;
		this.uiControlPanelAstroExpands = null;
		this.markerSelectedColor = null;
		this.gameData = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetForNewGame()
	{
		this.cameraUPos = VectorLF3.zero;
		this.cameraURot = Quaternion.identity;
		this.reformBrushSize = 1;
		this.reformBrushType = 1;
		this.reformBrushDecalType = 0;
		this.reformBrushColor = 0;
		this.reformBuryVeins = false;
		this.replicatorMultipliers.Clear();
		this.tutorialShowing.Clear();
		this.astroNameOverride.Clear();
		this.pickFilters.Clear();
		this.enemyDropBans.Clear();
		this.trackedEnemyClusters.Clear();
		this.uiControlPanelAstroExpands.Clear();
		this.markerSelectedColor.Clear();
		this.detailPower = true;
		this.detailVein = true;
		this.detailSpaceGuide = true;
		this.detailDefense = true;
		this.detailSign = true;
		this.detailIcon = true;
		this.detailLight = true;
		this.detailHpBar = true;
		this.upgradeLevel = 0;
		this.upgradeCursorType = 0;
		this.upgradeCursorSize = 1;
		this.upgradeFilterFacility = true;
		this.upgradeFilterBelt = true;
		this.upgradeFilterInserter = true;
		this.dismantleCursorType = 0;
		this.dismantleCursorSize = 1;
		this.dismantleFilterFacility = true;
		this.dismantleFilterBelt = true;
		this.dismantleFilterInserter = true;
		this.fastBuildBatchSize = 1;
		this.instantDismantle = false;
		this.uiControlPanelInterstellarPairing = 0L;
		this.uiControlPanelIntraplanetaryPairing = 0L;
		this.uiControlPanelIntraplanetaryPairingPlanetId = 0;
		this.uiControlPanelDispenserPairing = 0L;
		this.uiControlPanelDispenserPairingPlanetId = 0;
		this.dfMonitorDisplayMode = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Collect()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CollectComplete()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void EarlyRestore()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Restore()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateRestore()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveUIControlPanelWindowPrefs(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadUIControlPanelWindowPrefs(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveReplicatorMultipliers(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadReplicatorMultipliers(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveTutorialShowing(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadTutorialShowing(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveAstroNames(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadAstroNames(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SavePickFilters(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadPickFilters(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveEnemyDropBans(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadEnemyDropBans(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveTrackedEnemyClusters(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadTrackedEnemyClusters(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SaveMarkerPrefs(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadMarkerPrefs(BinaryReader r)
	{
		throw null;
	}
}
