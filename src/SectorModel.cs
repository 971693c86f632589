using UnityEngine;

public class SectorModel : MonoBehaviour
{
	public GameData gameData;

	public SpaceSector sector;

	public SectorPhysics sectorPhysics;

	public SectorAudio sectorAudio;

	public SSGPUInstancingManager gpuiManager;

	public StarmapGPUInstancingManager starmapgpuiManager;

	public AstroPoseR[] galaxyAstroArr;

	public ComputeBuffer galaxyAstroBuffer;

	public AstroPoseR[] astroArr;

	public AstroPoseR[] starmapGalaxyAstroArr;

	public ComputeBuffer starmapGalaxyAstroBuffer;

	public AstroPoseR[] starmapAstroArr;

	public int astroBufferLen;

	public int enemyAnimBufferLen;

	public int craftAnimBufferLen;

	public EnemyDFHiveRenderer[] hiveRenderers;

	public DFCarrierRenderer carrierRenderer;

	public DFCarrierUIRenderer carrierUIRenderer;

	public EnemyFormationRenderer[] dfFormRenderers;

	public EnemyFormationGroup[] enemyFormationHives;

	public int enemyFormationHiveCount;

	public EnemyFormationUIRenderer[] dfFormUIRenderers;

	public EnemyFormationGroup[] starmapEnemyFormationHives;

	public int starmapEnemyFormationHiveCount;

	public CombatStatRenderer combatStatRenderer;

	public SpaceWreckageContainer wreckageContainer;

	public int aggressiveHiveAstroId;

	public bool disableAll;

	public bool disableCarriers;

	public bool disableSpaceEntities;

	public bool disableFleet;

	public bool disableSkills;

	public bool disableHPBars;

	public bool disableCreations;

	public int starmapRenderMask;

	public const int kCoreModelIndex = 273;

	public const int kRelayModelIndex = 288;

	public const int kTinderModelIndex = 291;

	public bool enemyUnitsDirty;

	public const int kEnemyLancerModelIndex = 285;

	public const int kEnemyHumpbackModelIndex = 284;

	public const int kEnemyFortressModelIndex = 283;

	public bool craftDirty;

	public const int kMechaSpaceFleetModelIndex0 = 443;

	public const int kMechaSpaceFleetModelIndex1 = 444;

	public const int kMechaSpaceFleetModelIndex2 = 445;

	public const int kMechaSpaceFleetModelIndex3 = 446;

	public const int kWarshipTypeAModelIndex = 451;

	public const int kWarshipTypeFModelIndex = 452;

	public ComputeBuffer astroBuffer { get; set; }

	public ComputeBuffer starmapAstroBuffer { get; set; }

	public ComputeBuffer enemyAnimBuffer { get; set; }

	public ComputeBuffer craftAnimBuffer { get; set; }

	public VectorLF3 simplifiedSunLightRPos;

	public Color simplifiedSunLightColor;

	public bool showSimplifiedSunLight;

	public double[] tmp_distLY2;
}
