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

	// The astro whose sounds stand at the scene's centre.
	public int astroId;

	// The sector's view of a game: its instancing managers, made for the game's space sector.
	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.sector = _gameData.spaceSector;
		this.gpuiManager = new SSGPUInstancingManager();
		this.gpuiManager.sectorModel = this;
		this.gpuiManager.Init();
		this.starmapgpuiManager = new StarmapGPUInstancingManager();
		this.starmapgpuiManager.gameData = _gameData;
		this.starmapgpuiManager.sectorModel = this;
		this.starmapgpuiManager.Init();
		this.sectorAudio = this.sector.audio;
		this.wreckageContainer = new SpaceWreckageContainer();
		this.wreckageContainer.Init(this);
		this.hiveRenderers = new EnemyDFHiveRenderer[this.sector.dfHives.Length];
		for (int i = 0; i < this.hiveRenderers.Length; i++)
		{
			if (this.sector.dfHives[i] != null)
			{
				this.hiveRenderers[i] = new EnemyDFHiveRenderer();
				this.hiveRenderers[i].Init(this, this.sector.dfHives[i], i);
			}
		}
	}

	public void Free()
	{
		if (this.gpuiManager != null)
		{
			this.gpuiManager.Free();
			this.gpuiManager = null;
		}
		if (this.starmapgpuiManager != null)
		{
			this.starmapgpuiManager.Free();
			this.starmapgpuiManager = null;
		}
		if (this.wreckageContainer != null)
		{
			this.wreckageContainer.Free();
			this.wreckageContainer = null;
		}
		if (this.hiveRenderers != null)
		{
			for (int i = 0; i < this.hiveRenderers.Length; i++)
			{
				if (this.hiveRenderers[i] != null)
				{
					this.hiveRenderers[i].Free();
				}
			}
			this.hiveRenderers = null;
		}
		this.sectorAudio = null;
		this.sector = null;
		this.gameData = null;
	}

	// Each frame the sector's sounds follow their objects.
	public void Update()
	{
		if (this.sectorAudio != null)
		{
			this.sectorAudio.Update();
		}
	}

	// After each frame's tick the renderers take the sector's enemies: one instance each (its id and place) in the
	// renderer of its model, made the first time a model is met.
	public void LateUpdate()
	{
		if (this.gpuiManager == null || this.sector == null)
		{
			return;
		}
		SpaceObjectRenderer[] renderers = this.gpuiManager.objectRenderers;
		for (int i = 0; i < renderers.Length; i++)
		{
			if (renderers[i] != null)
			{
				renderers[i].Clear();
			}
		}
		for (int id = 1; id < this.sector.enemyCursor; id++)
		{
			ref EnemyData enemy = ref this.sector.enemyPool[id];
			if (enemy.id != id || enemy.modelIndex <= 0 || enemy.modelIndex >= renderers.Length)
			{
				continue;
			}
			if (renderers[enemy.modelIndex] == null)
			{
				renderers[enemy.modelIndex] = new SpaceObjectRenderer();
				renderers[enemy.modelIndex].Init(this.gpuiManager, enemy.modelIndex, null, this.gpuiManager.argBuffer, enemy.modelIndex * SSGPUInstancingManager.kModelArgLength);
			}
			renderers[enemy.modelIndex].AddInst(id, 0, (Vector3)enemy.pos, Quaternion.identity, false);
		}
		for (int i = 0; i < renderers.Length; i++)
		{
			if (renderers[i] != null)
			{
				renderers[i].SyncInstBuffer();
			}
		}
		this.gpuiManager.LateUpdate();
		for (int i = 0; i < this.hiveRenderers.Length; i++)
		{
			if (this.hiveRenderers[i] != null)
			{
				this.hiveRenderers[i].Update();
			}
		}
	}

	// The astros' poses, by astro id: the skill system's.
	public AstroPose[] astros
	{
		get
		{
			return this.sector.skillSystem.astroPoses;
		}
	}

	// The stars' entries of the galaxy's astro array (by astro id) are set anew from the sector's star views:
	// their place and turn as the game's relative place and turn see them, and their radius.
	public void ResetStarRenderers()
	{
		GalaxyData galaxy = this.sector.galaxyData;
		if (this.galaxyAstroArr == null || this.galaxyAstroArr.Length < galaxy.astrosTotalCount)
		{
			this.galaxyAstroArr = new AstroPoseR[galaxy.astrosTotalCount];
		}
		StarSimulator[] simulators = this.sector.starSimulators;
		for (int i = 0; i < simulators.Length; i++)
		{
			StarData star = simulators[i].starData;
			this.galaxyAstroArr[star.astroId].rpos = Maths.QInvRotateLF(this.gameData.relativeRot, this.gameData.relativePos, simulators[i].uPosition);
			this.galaxyAstroArr[star.astroId].rrot = Quaternion.Inverse(this.gameData.relativeRot) * simulators[i].uRotation;
			this.galaxyAstroArr[star.astroId].radius = star.physicsRadius;
		}
		if (this.galaxyAstroBuffer != null)
		{
			this.galaxyAstroBuffer.SetData(this.galaxyAstroArr);
		}
	}

	// The power of the sector's space structures.
	public PowerSystem powerSystem = new PowerSystem();

	// The sector's enemies within this distance of a ray are struck by it.
	public const float kRayHitRadius = 10f;

	// The nearest enemy of the sector along the ray within the range: its distance along the ray and its id (the
	// range and 0 where none).
	public void AnalyzeRayDistance(Vector3 origin, Vector3 direction, float range, out float minDist, out int enemyId)
	{
		minDist = range;
		enemyId = 0;
		Vector3 dir = direction.normalized;
		for (int i = 1; i < this.sector.enemyCursor; i++)
		{
			ref EnemyData enemy = ref this.sector.enemyPool[i];
			if (enemy.id != i)
			{
				continue;
			}
			Vector3 v = (Vector3)enemy.pos - origin;
			float along = Vector3.Dot(v, dir);
			if (along >= 0f && along < minDist && (v - dir * along).magnitude <= SectorModel.kRayHitRadius)
			{
				minDist = along;
				enemyId = i;
			}
		}
	}
}
