using UnityEngine;

/// <summary>
/// A dark fog hive in orbit about a star: its structures (core, nodes, connectors, gamma collectors,
/// replicators, turrets), each an enemy of the space sector with a builder that holds its matter and
/// energy, and the relays that its core builds and sends to the star's planets. Each tick the parts act
/// and the hive grows by its growth pattern: a builder whose parent has grown draws matter from the
/// parent's builder until it has what it needs, and then stands as a new structure.
/// </summary>
public partial class EnemyDFHiveSystem
{
	public GameData gameData;

	public SpaceSector sector;

	public GalaxyData galaxy;

	public StarData starData;

	public int hiveAstroId;

	// The enemy id of the hive's fortress base (0: none).
	public int fortressBaseId;

	// The id of the hive's star.
	public int starId
	{
		get
		{
			return this.starData.id;
		}
	}

	// The index of the hive's star in the galaxy.
	public int starIndex
	{
		get
		{
			return this.starData.index;
		}
	}

	public int index;

	// The hive's center in the universe and its orbit about its star.
	public VectorLF3 uPos;

	public Quaternion uRot;

	public double orbitRadius;

	public EAggressiveLevel aggressiveLevel = EAggressiveLevel.Normal;

	public GrowthPattern_DFSpace.Builder[] pbuilders;

	public DataPool<EnemyBuilderComponent> builders;

	public DataPool<DFSCoreComponent> cores;

	public DataPool<DFSNodeComponent> nodes;

	public DataPool<DFSConnectorComponent> connectors;

	public DataPool<DFSReplicatorComponent> replicators;

	public DataPool<DFSGammaComponent> gammas;

	public DataPool<DFSTurretComponent> turrets;

	// The hive's relay on the ground (none until one is taken for it) and its tinders' fleets.
	public DFRelayComponent dfgRelay;

	public System.Collections.Generic.List<StarFleet> dfTinders = new System.Collections.Generic.List<StarFleet>();

	public ObjectPool<DFRelayComponent> relays;

	// The ants on each connector (its working status), by connector id.
	public byte[] antBuffer = new byte[8];

	public int realizedCount;

	// Hive astro ids: this base, then eight orbits at each star.
	public const int kHiveAstroIdBase = 1000000;

	public const int kMaxHivesPerStar = 8;

	public const float kSensorRange = 8000f;

	public void Init(GameData _gameData, int _starId, int _orbitIndex)
	{
		this.gameData = _gameData;
		this.sector = _gameData.spaceSector;
		this.galaxy = _gameData.galaxy;
		this.starData = this.galaxy.StarById(_starId);
		this.index = _orbitIndex;
		this.hiveAstroId = EnemyDFHiveSystem.kHiveAstroIdBase + this.starData.index * EnemyDFHiveSystem.kMaxHivesPerStar + _orbitIndex;
		this.orbitRadius = (1.5 + _orbitIndex * 0.5) * GalaxyData.AU * System.Math.Max(0.5, System.Math.Sqrt(this.starData.luminosity));
		this.uRot = Quaternion.AngleAxis(_orbitIndex * 45f + this.starData.seed % 360, Vector3.up);
		this.uPos = this.starData.uPosition + (VectorLF3)(this.uRot * Vector3.forward) * this.orbitRadius;
		this.builders = new DataPool<EnemyBuilderComponent>();
		this.cores = new DataPool<DFSCoreComponent>();
		this.nodes = new DataPool<DFSNodeComponent>();
		this.connectors = new DataPool<DFSConnectorComponent>();
		this.replicators = new DataPool<DFSReplicatorComponent>();
		this.gammas = new DataPool<DFSGammaComponent>();
		this.turrets = new DataPool<DFSTurretComponent>();
		this.relays = new ObjectPool<DFRelayComponent>();
		this.pbuilders = (GrowthPattern_DFSpace.Builder[])GrowthPattern_DFSpace.instance.builders.Clone();
	}

	// A new hive: its core stands at once, holding the matter and energy a tinder brings.
	public void SetForNewGame()
	{
		this.Realize(0);
		ref EnemyBuilderComponent store = ref this.builders.buffer[this.pbuilders[0].instBuilderId];
		store.matter = EnemyDFConfigs.TinderInitialMatter;
		store.energy = EnemyDFConfigs.TinderInitialEnergy;
	}

	// The universe position of a place given about the hive's center.
	public VectorLF3 LocalToUPos(Vector3 lpos)
	{
		return this.uPos + (VectorLF3)(this.uRot * lpos);
	}

	// The structure of the pattern's builder stands: an enemy of the sector, its builder and its part.
	public void Realize(int pindex)
	{
		ref GrowthPattern_DFSpace.Builder pb = ref this.pbuilders[pindex];
		EnemyProto proto = LDB.enemies.Select(pb.protoId);
		int enemyId = this.sector.AddEnemyData(new EnemyData
		{
			protoId = pb.protoId,
			pos = this.LocalToUPos(pb.pos),
			hp = (proto != null) ? proto.HPMax : 1,
			dfHiveAstroId = this.hiveAstroId
		});
		int builderId = this.builders.Alloc().id;
		ref EnemyBuilderComponent builder = ref this.builders.buffer[builderId];
		builder.enemyId = enemyId;
		builder.protoId = pb.protoId;
		builder.matterMax = (pb.parent < 0) ? int.MaxValue : 20000;
		builder.energyMax = (pb.parent < 0) ? int.MaxValue : 2000000;
		pb.instId = enemyId;
		pb.instBuilderId = builderId;
		this.realizedCount++;
		switch (pb.protoId)
		{
		case GrowthPattern_DFSpace.kCorePID:
		{
			int id = this.cores.Alloc().id;
			ref DFSCoreComponent c = ref this.cores.buffer[id];
			c.enemyId = enemyId;
			c.builderId = builderId;
			c.coreIndex = pindex;
			c.buildRelaySpMatter = 20;
			c.buildRelaySpEnergy = 5000;
			c.buildRelaySpMax = 600;
			break;
		}
		case GrowthPattern_DFSpace.kNodePID:
		{
			int id = this.nodes.Alloc().id;
			this.nodes.buffer[id].enemyId = enemyId;
			this.nodes.buffer[id].builderId = builderId;
			break;
		}
		case GrowthPattern_DFSpace.kConnectorPID:
		{
			int id = this.connectors.Alloc().id;
			ref DFSConnectorComponent c = ref this.connectors.buffer[id];
			c.enemyId = enemyId;
			c.builderId = builderId;
			c.matterSpeed = pb.matterSpeed;
			c.length = (pb.pos - this.pbuilders[pb.parent].pos).magnitude * 2f;
			c.size = 1f;
			c.builderAId = this.pbuilders[pb.parent].instBuilderId;
			c.builderBId = builderId;
			if (this.antBuffer.Length <= id)
			{
				System.Array.Resize(ref this.antBuffer, this.antBuffer.Length * 2);
			}
			break;
		}
		case GrowthPattern_DFSpace.kGammaPID:
		{
			int id = this.gammas.Alloc().id;
			this.gammas.buffer[id].enemyId = enemyId;
			this.gammas.buffer[id].builderId = builderId;
			break;
		}
		case GrowthPattern_DFSpace.kReplicatorPID:
		{
			int id = this.replicators.Alloc().id;
			ref DFSReplicatorComponent r = ref this.replicators.buffer[id];
			r.enemyId = enemyId;
			r.builderId = builderId;
			r.productId = 8113;
			r.productSpMatter = 10;
			r.productSpEnergy = 2000;
			r.productSpMax = 600;
			r.turboSpeed = 2;
			r.unitSupply = 4;
			r.productInitialPos = pb.pos + pb.rot * new Vector3(0f, 0f, 20f);
			r.productInitialRot = pb.rot;
			break;
		}
		case GrowthPattern_DFSpace.kTurretPID:
		{
			int id = this.turrets.Alloc().id;
			ref DFSTurretComponent t = ref this.turrets.buffer[id];
			t.enemyId = enemyId;
			t.builderId = builderId;
			t.level = 1;
			t.type = EDFTurretType.Laser;
			t.attackRange = 6000f;
			t.sensorRange = EnemyDFHiveSystem.kSensorRange;
			t.muzzleY = 20f;
			t.localDir = pb.rot * Vector3.up;
			break;
		}
		}
		// A grown structure takes the place of the connector's end that it grows from.
		if (pb.parent >= 0 && this.pbuilders[pb.parent].protoId == GrowthPattern_DFSpace.kConnectorPID)
		{
			int parentBuilderId = this.pbuilders[pb.parent].instBuilderId;
			for (int i = 1; i < this.connectors.cursor; i++)
			{
				if (this.connectors.buffer[i].builderId == parentBuilderId)
				{
					this.connectors.buffer[i].builderBId = builderId;
				}
			}
		}
	}

	// Growth: each builder whose parent stands draws matter from the parent's builder at its speed.
	public void GrowthTick()
	{
		for (int i = 1; i < this.pbuilders.Length; i++)
		{
			ref GrowthPattern_DFSpace.Builder pb = ref this.pbuilders[i];
			if (pb.instId != 0 || this.pbuilders[pb.parent].instId == 0)
			{
				continue;
			}
			ref EnemyBuilderComponent source = ref this.builders.buffer[this.pbuilders[pb.parent].instBuilderId];
			int take = System.Math.Min(System.Math.Min(pb.matterSpeed, source.matter), pb.matterNeeded - pb.matterProvided);
			source.matter -= take;
			pb.matterProvided += take;
			if (pb.matterProvided >= pb.matterNeeded)
			{
				this.Realize(i);
			}
		}
	}

	// A relay built by the core: an enemy in the hive's dock, waiting to be sent out.
	public DFRelayComponent AddRelay()
	{
		DFRelayComponent relay = new DFRelayComponent();
		relay.ID = this.relays.Add(relay);
		relay.Init(this);
		EnemyProto proto = LDB.enemies.Select(GrowthPattern_DFSpace.kRelayPID);
		relay.enemyId = this.sector.AddEnemyData(new EnemyData
		{
			protoId = GrowthPattern_DFSpace.kRelayPID,
			pos = this.LocalToUPos(this.pbuilders[0].pos),
			hp = (proto != null) ? proto.HPMax : 1,
			dfHiveAstroId = this.hiveAstroId
		});
		return relay;
	}

	// A unit made by a replicator, out in space beside it.
	public int AddUnit(int protoId, Vector3 lpos)
	{
		EnemyProto proto = LDB.enemies.Select(protoId);
		return this.sector.AddEnemyData(new EnemyData
		{
			protoId = protoId,
			pos = this.LocalToUPos(lpos),
			hp = (proto != null) ? proto.HPMax : 1,
			dfHiveAstroId = this.hiveAstroId
		});
	}

	// A frigate (a space unit) of the hive at the hive-local position: its enemy id.
	public int AddFrigate(int sectorId, VectorLF3 lpos, Quaternion lrot, bool realize)
	{
		return this.AddUnit(EnemyDFHiveSystem.kFrigatePID, lpos);
	}

	// A ranger (a ground unit) of the hive at the hive-local position: its enemy id.
	public int AddRanger(int sectorId, VectorLF3 lpos, Quaternion lrot, bool realize)
	{
		return this.AddUnit(EnemyDFHiveSystem.kRangerPID, lpos);
	}

	public const int kFrigatePID = 8113;

	public const int kRangerPID = 8128;

	// A unit leaves the hive and the sector without a kill.
	public void RemoveUnit(int enemyId)
	{
		if (enemyId > 0 && enemyId < this.sector.enemyCursor && this.sector.enemyPool[enemyId].dfHiveAstroId == this.hiveAstroId)
		{
			this.sector.enemyPool[enemyId] = default(EnemyData);
		}
	}

	// An enemy set by a scene at its origin joins the hive and the sector: its enemy id.
	public int AddEnemyFinal(EnemyData data, int astroId, int protoId, int _starId)
	{
		EnemyProto proto = LDB.enemies.Select(protoId);
		data.protoId = protoId;
		data.originAstroId = astroId;
		data.hp = (proto != null) ? proto.HPMax : 1;
		data.dfHiveAstroId = this.hiveAstroId;
		return this.sector.AddEnemyData(data);
	}

	// The unit is shown where its origin puts it: its astro's place plus its place about the astro, turned as its origin.
	public void UpdateUnitDisplay(int enemyId)
	{
		ref EnemyData enemy = ref this.sector.enemyPool[enemyId];
		AstroData astro = this.sector.galaxyData.astros[enemy.originAstroId];
		enemy.pos = ((astro != null) ? astro.uPos : VectorLF3.zero) + (VectorLF3)enemy.originPos;
		enemy.rot = enemy.originRot;
		this.ShowFortress(enemyId);
	}

	// The units leave the hive and the sector, as `RemoveUnit` does each.
	public void RemoveEnemyFinalBatch(int[] enemyIds)
	{
		foreach (int enemyId in enemyIds)
		{
			this.RemoveUnit(enemyId);
		}
	}

	// The enemy is killed: counted where statistics are given, then gone from the hive and the sector.
	public void KillEnemyFinal(int enemyId, KillStatistics killStatistics)
	{
		if (enemyId <= 0 || enemyId >= this.sector.enemyCursor)
		{
			return;
		}
		if (killStatistics != null)
		{
			killStatistics.RegisterMechaKill(this.sector.enemyPool[enemyId].modelIndex);
		}
		this.RemoveEnemyFinal(enemyId);
		this.sector.enemyPool[enemyId] = default(EnemyData);
	}

	// Every enemy of the hive leaves it and the sector.
	public void ClearEnemyAll()
	{
		for (int i = 1; i < this.sector.enemyCursor; i++)
		{
			if (this.sector.enemyPool[i].id == i && this.sector.enemyPool[i].dfHiveAstroId == this.hiveAstroId)
			{
				this.RemoveEnemyFinal(i);
				this.sector.enemyPool[i] = default(EnemyData);
			}
		}
	}

	// A unit a scene added joins the hive, placed about the astro.
	public void RegisterEnemyLocalComp(int enemyId, int astroId, int _starId)
	{
		ref EnemyData enemy = ref this.sector.enemyPool[enemyId];
		enemy.originAstroId = astroId;
		enemy.dfHiveAstroId = this.hiveAstroId;
	}

	// A scene moves its unit: its new place and rotation about the astro, and the universe position it is at.
	public void UpdateEnemyFinal(int astroId, int enemyId, int[] techs, Vector3 pos, Quaternion rot, out VectorLF3 uPos)
	{
		ref EnemyData enemy = ref this.sector.enemyPool[enemyId];
		enemy.originAstroId = astroId;
		enemy.originPos = pos;
		enemy.originRot = rot;
		this.UpdateUnitDisplay(enemyId);
		uPos = enemy.pos;
	}

	// A structure or relay of the hive was killed: it leaves the hive, and its pattern builder may grow again.
	public void RemoveEnemyFinal(int enemyId)
	{
		for (int i = 0; i < this.relays.cursor; i++)
		{
			if (this.relays.buffer[i] != null && this.relays.buffer[i].enemyId == enemyId)
			{
				this.relays.Remove(i);
				return;
			}
		}
		for (int i = 0; i < this.pbuilders.Length; i++)
		{
			ref GrowthPattern_DFSpace.Builder pb = ref this.pbuilders[i];
			if (pb.instId != enemyId)
			{
				continue;
			}
			int builderId = pb.instBuilderId;
			EnemyDFHiveSystem.RemovePart(this.cores, enemyId, (ref DFSCoreComponent c) => c.enemyId);
			EnemyDFHiveSystem.RemovePart(this.nodes, enemyId, (ref DFSNodeComponent c) => c.enemyId);
			EnemyDFHiveSystem.RemovePart(this.connectors, enemyId, (ref DFSConnectorComponent c) => c.enemyId);
			EnemyDFHiveSystem.RemovePart(this.gammas, enemyId, (ref DFSGammaComponent c) => c.enemyId);
			EnemyDFHiveSystem.RemovePart(this.replicators, enemyId, (ref DFSReplicatorComponent c) => c.enemyId);
			EnemyDFHiveSystem.RemovePart(this.turrets, enemyId, (ref DFSTurretComponent c) => c.enemyId);
			// A connector whose end it was keeps its own builder at that end.
			for (int j = 1; j < this.connectors.cursor; j++)
			{
				ref DFSConnectorComponent c = ref this.connectors.buffer[j];
				if (c.id == j && c.builderAId == builderId)
				{
					c.builderAId = c.builderId;
				}
				if (c.id == j && c.builderBId == builderId)
				{
					c.builderBId = c.builderId;
				}
			}
			this.builders.Remove(builderId);
			pb.instId = 0;
			pb.instBuilderId = 0;
			pb.matterProvided = 0;
			this.realizedCount--;
			return;
		}
	}

	public delegate int EnemyOf<T>(ref T part);

	private static void RemovePart<T>(DataPool<T> pool, int enemyId, EnemyDFHiveSystem.EnemyOf<T> enemyOf) where T : struct, IPoolElement
	{
		for (int i = 1; i < pool.cursor; i++)
		{
			if (pool.buffer[i].ID == i && enemyOf(ref pool.buffer[i]) == enemyId)
			{
				pool.Remove(i);
				return;
			}
		}
	}

	// The player is within the hive's sensor range.
	public bool IsPlayerInRange(float range)
	{
		Player player = this.gameData.mainPlayer;
		return player != null && (player.uPosition - this.uPos).magnitude < (double)range;
	}

	public void GameTickLogic(long time)
	{
		EnemyBuilderComponent[] builderPool = this.builders.buffer;
		for (int i = 1; i < this.gammas.cursor; i++)
		{
			if (this.gammas.buffer[i].id == i)
			{
				this.gammas.buffer[i].LogicTick(builderPool);
			}
		}
		for (int i = 1; i < this.connectors.cursor; i++)
		{
			if (this.connectors.buffer[i].id == i)
			{
				this.connectors.buffer[i].LogicTick(this, this.pbuilders, builderPool, this.antBuffer);
			}
		}
		for (int i = 1; i < this.cores.cursor; i++)
		{
			if (this.cores.buffer[i].id == i)
			{
				this.cores.buffer[i].LogicTick(this);
			}
		}
		for (int i = 1; i < this.replicators.cursor; i++)
		{
			if (this.replicators.buffer[i].id == i)
			{
				this.replicators.buffer[i].LogicTick(this, builderPool, this.aggressiveLevel, 0f, false);
			}
		}
		bool playerInRange = this.IsPlayerInRange(EnemyDFHiveSystem.kSensorRange);
		for (int i = 1; i < this.turrets.cursor; i++)
		{
			ref DFSTurretComponent turret = ref this.turrets.buffer[i];
			if (turret.id != i)
			{
				continue;
			}
			turret.LogicTick(builderPool, this.aggressiveLevel, playerInRange);
			if (turret.state == EDFTurretState.Searching && turret.DetermineSearchTarget(time))
			{
				turret.SearchTarget(this, this.aggressiveLevel);
			}
			if (turret.state == EDFTurretState.Aiming)
			{
				turret.Aim(this, builderPool, this.aggressiveLevel);
			}
		}
		AstroData[] astros = this.galaxy.astros;
		for (int i = 0; i < this.relays.cursor; i++)
		{
			DFRelayComponent relay = this.relays.buffer[i];
			if (relay == null || relay.id != i)
			{
				continue;
			}
			if (relay.stage == DFRelayComponent.IN_HIVE)
			{
				relay.TryDispatchFromHive();
			}
			else if (relay.stage == DFRelayComponent.IN_SPACE)
			{
				AnimData anim = default(AnimData);
				relay.RelaySailLogic(this.sector, astros, astros, ref this.sector.enemyPool[relay.enemyId], ref anim, true);
			}
			else if (relay.stage == DFRelayComponent.IN_BASE)
			{
				relay.LogicTickBaseMaintain();
			}
		}
		this.GrowthTick();
	}

	// A scene's unit joins the hive at the astro of the hive's star.
	public int AddEnemyFinal(EnemyData data, int astroId, int protoId)
	{
		return this.AddEnemyFinal(data, astroId, protoId, this.starId);
	}

	// A scene moves its unit, as the six-argument form does, and shows it there at once.
	public void UpdateEnemyFinal(int astroId, int enemyId, int[] techs, Vector3 pos, Quaternion rot, out VectorLF3 uPos, bool display)
	{
		this.UpdateEnemyFinal(astroId, enemyId, techs, pos, rot, out uPos);
	}

	// A projectile a scene fires: an enemy record of the hive at the astro, like its units.
	public int AddEnemyLocalProjectile(EnemyData data, int astroId, int protoId, int _starId)
	{
		return this.AddEnemyFinal(data, astroId, protoId, _starId);
	}

	// The projectile flies off: it stands at its formation place, turned as the star, heading along the direction
	// at the speed.
	public void OnProjectileShootRelative(int protoId, VectorLF3 formationPos, float speed, VectorLF3 dir, VectorLF3 starDir, Quaternion starRot, int projectileId)
	{
		ref EnemyData enemy = ref this.sector.enemyPool[projectileId];
		enemy.originPos += (Vector3)formationPos;
		enemy.uRot = starRot;
		enemy.v = (Vector3)(dir * speed);
		this.UpdateUnitDisplay(projectileId);
	}

	// The end of the turret pool.
	public int turretCursor
	{
		get
		{
			return this.turrets.cursor;
		}
		set
		{
			this.turrets.cursor = value;
		}
	}

	// The kinds of logic the hive runs on its ticks, by number; a scene stops some and starts them again.
	public System.Collections.Generic.HashSet<int> calcTriggerId = new System.Collections.Generic.HashSet<int>();

	// What each enemy of the hive is doing, by enemy id (none where null).
	public EnemyActivity[] enemyActivity = new EnemyActivity[0];

	// The shown objects of the hive's fortresses, by enemy id (null for an enemy that is no fortress).
	public DFFortressObject[] fortressObj = new DFFortressObject[0];

	private GameObject _dfGObj;

	// The hive's object in the scene, that the scenes' objects stand under (made when first asked for).
	public GameObject dfGObj
	{
		get
		{
			if (this._dfGObj == null)
			{
				this._dfGObj = new GameObject("Hive " + this.hiveAstroId);
			}
			return this._dfGObj;
		}
	}

	// A fortress enemy is shown by its object (from the resources the first time), placed where its record is and
	// its model where its origin puts it about its astro.
	public void ShowFortress(int enemyId)
	{
		ref EnemyData enemy = ref this.sector.enemyPool[enemyId];
		if (enemy.protoId != GSCutsceneManager.StarFortressModelDummy)
		{
			return;
		}
		if (this.fortressObj.Length <= enemyId)
		{
			System.Array.Resize(ref this.fortressObj, enemyId + 1);
			System.Array.Resize(ref this.enemyActivity, enemyId + 1);
		}
		if (this.fortressObj[enemyId] == null)
		{
			this.fortressObj[enemyId] = Object.Instantiate(Resources.Load<DFFortressObject>("Enemy/DFFortress"), this.dfGObj.transform);
		}
		DFFortressObject fortress = this.fortressObj[enemyId];
		fortress.transform.position = enemy.pos;
		AstroData astro = this.sector.galaxyData.astros[enemy.originAstroId];
		fortress.model.astroPose.uPos = (astro != null) ? astro.uPos : VectorLF3.zero;
		fortress.model.position = enemy.originPos;
	}
}
