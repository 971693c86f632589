/// <summary>
/// The space of the galaxy as the game runs it: the galaxy it spans and the cursor of its enemy
/// records.
/// </summary>
public class SpaceSector
{
	public GameData gameData;

	public GalaxyData galaxyData;

	public int enemyCursor;

	// The rotation that looks along forward with up above (the positions, in the scene and in the universe, do not turn it).
	public static UnityEngine.Quaternion OptimizedRotation2(UnityEngine.Vector3 forward, VectorLF3 uPos, UnityEngine.Vector3 up, VectorLF3 scenePos, VectorLF3 uPosRef)
	{
		return UnityEngine.Quaternion.LookRotation(forward, up);
	}

	// The universe velocity takes the rigid body's, and the universe position moves on by it for one tick.
	public static void UpdateRigidbody(UnityEngine.Rigidbody rigid, ref VectorLF3 uPos, ref VectorLF3 uVel)
	{
		uVel = rigid.velocity;
		uPos += uVel * (1.0 / 60.0);
	}

	public EnemyData[] enemyPool;

	public PlanetData relay;

	public ObjectPool<EnemyFormation> formations;

	/// <summary>
	/// The number of astro slots of the sector, the length of every table kept by astro id.
	/// </summary>
	public int kTankCapacity
	{
		get
		{
			return (this.galaxyData != null) ? this.galaxyData.astrosTotalCount : 0;
		}
	}

	public SkillSystem skillSystem;

	// The sector's sounds, made with it; its model (the renderers), made by the game data; the audio's listening point.
	public SectorAudio audio;

	public SectorModel model;

	public CoordinateTransform coordTran;

	// The dark fog hives, by the index of the star they orbit (none where there is no hive).
	public EnemyDFHiveSystem[] dfHives;

	// The sector's id: the game's space is one sector, id 0, and every universe position lies in it.
	public int id;

	// The game's dyson spheres, one a star (null where none is built).
	public DysonSphere[] dysonSpheres
	{
		get
		{
			return this.gameData.dysonSpheres;
		}
	}

	// The hive of the sector with the id: the one at the star nearest the player, or else its first hive;
	// null for another sector or where it has none.
	public EnemyDFHiveSystem GetHiveOf(int sectorId, bool nearestPlayer)
	{
		if (sectorId != this.id)
		{
			return null;
		}
		EnemyDFHiveSystem found = null;
		double best = double.MaxValue;
		for (int i = 0; i < this.dfHives.Length; i++)
		{
			EnemyDFHiveSystem hive = this.dfHives[i];
			if (hive == null)
			{
				continue;
			}
			if (!nearestPlayer)
			{
				return hive;
			}
			double dist = (hive.starData.uPosition - this.gameData.mainPlayer.uPosition).magnitude;
			if (dist < best)
			{
				best = dist;
				found = hive;
			}
		}
		return found;
	}

	// The sphere colliders of the space objects that stand in the sector.
	public System.Collections.Generic.List<UnityEngine.SphereCollider> spaceColliders = new System.Collections.Generic.List<UnityEngine.SphereCollider>();

	public void FindSpaceCollider(UnityEngine.SphereCollider collider)
	{
		if (!this.spaceColliders.Contains(collider))
		{
			this.spaceColliders.Add(collider);
		}
	}

	public void RemoveSpaceCollider(UnityEngine.SphereCollider collider)
	{
		this.spaceColliders.Remove(collider);
	}

	// The planet environment asks for a check whether the sector's environment switches; nothing in
	// the build switches environments yet.
	public void checkEnvSwitch()
	{
	}

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.galaxyData = _gameData.galaxy;
		this.enemyCursor = 1;
		this.enemyPool = new EnemyData[8];
		this.skillSystem = new SkillSystem();
		this.skillSystem.Init(this);
		this.audio = new SectorAudio();
		this.audio.spaceSector = this;
		this.audio.Init();
		this.dfHives = new EnemyDFHiveSystem[this.galaxyData.starCount];
		CombatSettings combatSettings = _gameData.history.combatSettings;
		if (combatSettings != null && combatSettings.enabled)
		{
			// A game with combat on has a hive at each star.
			for (int i = 0; i < this.galaxyData.starCount; i++)
			{
				EnemyDFHiveSystem hive = new EnemyDFHiveSystem();
				hive.Init(_gameData, this.galaxyData.stars[i].id, 0);
				this.dfHives[i] = hive;
				hive.SetForNewGame();
			}
		}
	}

	// One tick of the sector: its hives act and grow, and its skills fly.
	public void GameTick(long time)
	{
		for (int i = 0; i < this.dfHives.Length; i++)
		{
			if (this.dfHives[i] != null)
			{
				this.dfHives[i].GameTickLogic(time);
			}
		}
		this.skillSystem.GameTick(time);
		this.audio.GameTick();
	}

	// A new enemy record in the pool: its id.
	public int AddEnemyData(EnemyData data)
	{
		if (this.enemyCursor == this.enemyPool.Length)
		{
			System.Array.Resize(ref this.enemyPool, this.enemyPool.Length * 2);
		}
		int id = this.enemyCursor++;
		data.id = id;
		// An enemy given no model is drawn with the model of its proto.
		if (data.modelIndex == 0)
		{
			EnemyProto proto = LDB.enemies.Select(data.protoId);
			data.modelIndex = (proto != null) ? proto.ModelIndex : 0;
		}
		this.enemyPool[id] = data;
		return id;
	}

	// The enemy loses hp; at 0 it is killed.
	public void DamageEnemy(int enemyId, int damage)
	{
		ref EnemyData enemy = ref this.enemyPool[enemyId];
		if (enemy.id != enemyId || enemy.hp <= 0)
		{
			return;
		}
		enemy.hp -= damage;
		if (enemy.hp <= 0)
		{
			enemy.hp = 0;
			this.KillEnemyFinally(enemyId);
		}
	}

	// The enemy is gone: its kill is counted, its hive loses it, it leaves wreckage and its record is cleared.
	public void KillEnemyFinally(int enemyId)
	{
		this.gameData.statistics.kill.RegisterMechaKill(this.enemyPool[enemyId].modelIndex);
		int hiveAstroId = this.enemyPool[enemyId].dfHiveAstroId;
		if (hiveAstroId >= EnemyDFHiveSystem.kHiveAstroIdBase)
		{
			this.dfHives[(hiveAstroId - EnemyDFHiveSystem.kHiveAstroIdBase) / EnemyDFHiveSystem.kMaxHivesPerStar].RemoveEnemyFinal(enemyId);
		}
		if (this.model != null)
		{
			this.model.wreckageContainer.AddWreckage(ref this.enemyPool[enemyId]);
		}
		this.enemyPool[enemyId] = default(EnemyData);
	}

	public void Free()
	{
		if (this._starSimulators != null)
		{
			foreach (StarSimulator simulator in this._starSimulators)
			{
				UnityEngine.Object.Destroy(simulator.gameObject);
			}
			this._starSimulators = null;
		}
		this.gameData = null;
		this.galaxyData = null;
		this.enemyCursor = 0;
		this.dfHives = null;
		if (this.skillSystem != null)
		{
			this.skillSystem.Free();
			this.skillSystem = null;
		}
		if (this.audio != null)
		{
			this.audio.Free();
			this.audio = null;
		}
	}

	// The views of the galaxy's stars, by star index; made when first asked for.
	private StarSimulator[] _starSimulators;

	public StarSimulator[] starSimulators
	{
		get
		{
			if (this._starSimulators == null)
			{
				this._starSimulators = new StarSimulator[this.galaxyData.starCount];
				for (int i = 0; i < this._starSimulators.Length; i++)
				{
					this._starSimulators[i] = new UnityEngine.GameObject(this.galaxyData.stars[i].name).AddComponent<StarSimulator>();
					this._starSimulators[i].SetStarData(this.galaxyData.stars[i]);
				}
			}
			return this._starSimulators;
		}
	}

	// Each star's view takes its pose as seen from the game's relative place and turn.
	public void UpdateStarSimulators()
	{
		StarSimulator[] simulators = this.starSimulators;
		for (int i = 0; i < simulators.Length; i++)
		{
			simulators[i].UpdateUniversalPosition(this.gameData.relativePos, this.gameData.relativeRot);
		}
	}

	// Where the game's view stands in the universe and how it is turned: the game data's.
	public VectorLF3 relativePos
	{
		get
		{
			return this.gameData.relativePos;
		}
	}

	public UnityEngine.Quaternion relativeRot
	{
		get
		{
			return this.gameData.relativeRot;
		}
	}

	// The logistics of the sector's factories: the game's galactic transport.
	public GalacticTransport transport
	{
		get
		{
			return this.gameData.galacticTransport;
		}
	}

	// A factory built many entities at once.
	public System.Action<PlanetFactory> onFactoryBatchBuild;
}
