public class FactorySystem {
	// Assemblers by id; a slot whose id is 0 is free.
	public AssemblerComponent[] assemblerPool = new AssemblerComponent[8];

	public int assemblerCursor = 1;

	// An assembler for the entity, which keeps its id.
	public int NewAssemblerComponent(int entityId)
	{
		if (this.assemblerCursor == this.assemblerPool.Length)
		{
			System.Array.Resize(ref this.assemblerPool, this.assemblerPool.Length * 2);
		}
		int id = this.assemblerCursor++;
		this.assemblerPool[id].id = id;
		this.assemblerPool[id].entityId = entityId;
		this.factory.entityPool[entityId].assemblerId = id;
		return id;
	}

	public PlanetFactory factory;

	// Inserters by id; slot 0 is never used and a slot whose id is 0 is free.
	public InserterComponent[] inserterPool = new InserterComponent[8];

	public int inserterCursor = 1;

	// A new inserter for the entity, moving items from pickTarget to insertTarget: its id, which the entity keeps.
	public int NewInserterComponent(int entityId, int pickTarget, int insertTarget)
	{
		if (this.inserterCursor == this.inserterPool.Length)
		{
			System.Array.Resize(ref this.inserterPool, this.inserterPool.Length * 2);
		}
		int id = this.inserterCursor++;
		this.inserterPool[id].id = id;
		this.inserterPool[id].entityId = entityId;
		this.inserterPool[id].pickTarget = pickTarget;
		this.inserterPool[id].insertTarget = insertTarget;
		this.factory.entityPool[entityId].inserterId = id;
		return id;
	}

	// The inserter moves only the item (0: any).
	public void SetInserterFilter(int inserterId, int itemId)
	{
		this.inserterPool[inserterId].filter = itemId;
	}

	// Miners by id; a slot whose id is 0 is free.
	public MinerComponent[] minerPool = new MinerComponent[8];

	// A miner's alarm sign on or off.
	public void SetMinerAlarm(int minerId, bool alarm)
	{
		this.minerPool[minerId].alarm = alarm;
	}

	public int minerCursor = 1;

	// Fractionators by id; a slot whose id is 0 is free.
	public FractionatorComponent[] fractionatorPool = new FractionatorComponent[8];

	public int fractionatorCursor = 1;

	// A fractionator for the entity, which keeps its id.
	public int NewFractionatorComponent(int entityId)
	{
		if (this.fractionatorCursor == this.fractionatorPool.Length)
		{
			System.Array.Resize(ref this.fractionatorPool, this.fractionatorPool.Length * 2);
		}
		int id = this.fractionatorCursor++;
		this.fractionatorPool[id].id = id;
		this.fractionatorPool[id].entityId = entityId;
		this.factory.entityPool[entityId].fractionatorId = id;
		return id;
	}

	// A miner of that type for the entity, which keeps its id.
	public int NewMinerComponent(int entityId, EMinerType type)
	{
		if (this.minerCursor == this.minerPool.Length)
		{
			System.Array.Resize(ref this.minerPool, this.minerPool.Length * 2);
		}
		int id = this.minerCursor++;
		this.minerPool[id].id = id;
		this.minerPool[id].entityId = entityId;
		this.minerPool[id].type = type;
		this.factory.entityPool[entityId].minerId = id;
		return id;
	}

	// Labs by id; a slot whose id is 0 is free.
	public LabComponent[] labPool = new LabComponent[8];

	public int labCursor = 1;

	// A lab for the entity, which keeps its id.
	public int NewLabComponent(int entityId)
	{
		if (this.labCursor == this.labPool.Length)
		{
			System.Array.Resize(ref this.labPool, this.labPool.Length * 2);
		}
		int id = this.labCursor++;
		this.labPool[id].id = id;
		this.labPool[id].entityId = entityId;
		this.factory.entityPool[entityId].labId = id;
		return id;
	}

	// One tick of the factory's labs.
	public void GameTick(long time)
	{
		for (int i = 1; i < this.labCursor; i++)
		{
			if (this.labPool[i].id == i)
			{
				this.labPool[i].InternalUpdate(this.factory.gameData.history);
			}
		}
	}

	// The assemblers' recipes, the labs' functions and the inserters with their targets and filters, by entity.
	public void Export(System.IO.BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.assemblerCursor);
		for (int i = 1; i < this.assemblerCursor; i++)
		{
			w.Write((this.assemblerPool[i].id == i) ? this.assemblerPool[i].entityId : 0);
			w.Write(this.assemblerPool[i].curRecipeId);
		}
		w.Write(this.labCursor);
		for (int i = 1; i < this.labCursor; i++)
		{
			w.Write((this.labPool[i].id == i) ? this.labPool[i].entityId : 0);
			w.Write(this.labPool[i].researchMode);
			w.Write(this.labPool[i].recipeId);
			w.Write(this.labPool[i].techId);
		}
		w.Write(this.inserterCursor);
		for (int i = 1; i < this.inserterCursor; i++)
		{
			w.Write((this.inserterPool[i].id == i) ? this.inserterPool[i].entityId : 0);
			w.Write(this.inserterPool[i].pickTarget);
			w.Write(this.inserterPool[i].insertTarget);
			w.Write(this.inserterPool[i].filter);
		}
	}

	// Read after the factory built its entities again: the assemblers and labs are the entities' own, the
	// inserters are made anew between their targets.
	public void Import(System.IO.BinaryReader r)
	{
		r.ReadInt32();
		int count = r.ReadInt32();
		for (int i = 1; i < count; i++)
		{
			int entityId = r.ReadInt32();
			int recipeId = r.ReadInt32();
			if (entityId > 0)
			{
				this.assemblerPool[this.factory.entityPool[entityId].assemblerId].curRecipeId = recipeId;
			}
		}
		count = r.ReadInt32();
		for (int i = 1; i < count; i++)
		{
			int entityId = r.ReadInt32();
			bool researchMode = r.ReadBoolean();
			int recipeId = r.ReadInt32();
			int techId = r.ReadInt32();
			if (entityId > 0)
			{
				int labId = this.factory.entityPool[entityId].labId;
				this.labPool[labId].SetFunction(researchMode, recipeId);
				this.labPool[labId].techId = techId;
			}
		}
		count = r.ReadInt32();
		for (int i = 1; i < count; i++)
		{
			int entityId = r.ReadInt32();
			int pickTarget = r.ReadInt32();
			int insertTarget = r.ReadInt32();
			int filter = r.ReadInt32();
			if (entityId > 0)
			{
				this.SetInserterFilter(this.NewInserterComponent(entityId, pickTarget, insertTarget), filter);
			}
		}
	}

	// The armor model the mecha editor shows for this factory.
	public MechaArmorModel mechaArmorModel;

	// The planet of this factory.
	public PlanetData planet
	{
		get
		{
			return (this.factory != null) ? this.factory.planet : null;
		}
	}

	// How far past its end a space laser reaches when it missed on the last tick.
	public int castLaserExRes;

	// Where the last ray test hit.
	public VectorLF3[] laserOneShotHitResult = new VectorLF3[1];

	// Where the last ray met an astro's surface.
	public FSRAttackResult astroAttackResult;

	// Set by a ray event that hit a planet or star: the astro and the heat it took.
	public bool notifyLaserHitPlanet;

	public int notifyLaserHitAstroId;

	public int notifyLaserHitHeat;

	// An astro hit event for the views: the astro, the local point and the heat.
	public bool notifyAstroHitEvent;

	public int notifyAstroHitAstroId;

	public VectorLF3 notifyAstroHitPosLocal;

	public int notifyAstroHitHeat;

	// The kind of the local target and the astro (or enemy) it stands for; false where there is none.
	public bool GetTargetAstroId(SkillTargetLocal target, out ETargetType type, out int astroId)
	{
		type = target.type;
		astroId = target.id;
		return target.id > 0;
	}

	// The damage that reaches a target of this kind (none is negative).
	public int RegulateDamage(int damage, ETargetType type, int astroId)
	{
		return (damage > 0) ? damage : 0;
	}

	// A ray from begin along dir reaches the astro (or enemy unit) astroId with its damage: an enemy unit of the
	// space sector loses hp (and dies at 0); a planet or star takes it as heat.
	public void DispatchLocalAstroRayEvent(int astroId, VectorLF3 begin, VectorLF3 dir, int rayId, long damage, long flags, bool stopAndHandle)
	{
		SpaceSector sector = GameMain.data.spaceSector;
		if (rayId < 1000 && astroId > 0 && astroId < sector.enemyCursor && sector.enemyPool[astroId].id == astroId)
		{
			sector.DamageEnemy(astroId, (int)damage);
			return;
		}
		AstroData astro = GameMain.data.galaxy.GetAstroData(astroId);
		if (astro != null && (astro.type == EAstroType.Planet || astro.type == EAstroType.Star))
		{
			this.notifyLaserHitPlanet = true;
			this.notifyLaserHitAstroId = astroId;
			this.notifyLaserHitHeat = (int)damage;
		}
	}

	// Where the ray from begin along dir (towards end) meets the surface of the planet of aux; radius 0 where it misses.
	public FSRAttackResult GetLocalRadius(VectorLF3 begin, VectorLF3 dir, VectorLF3 end, PlanetAuxData aux)
	{
		FSRAttackResult result = default(FSRAttackResult);
		PlanetData planet = (aux != null) ? aux.planet : null;
		if (planet == null)
		{
			result.pos = end;
			return result;
		}
		VectorLF3 toCenter = planet.uPosition - begin;
		double along = toCenter.x * dir.x + toCenter.y * dir.y + toCenter.z * dir.z;
		double sqrDist = toCenter.sqrMagnitudeLF - along * along;
		double r = planet.realRadius;
		if (along < 0.0 || sqrDist > r * r)
		{
			result.pos = end;
			return result;
		}
		result.distance = along - System.Math.Sqrt(r * r - sqrDist);
		result.pos = begin + dir * result.distance - planet.uPosition;
		result.radius = (int)r;
		return result;
	}

	// How the planet's shield is shown (0: normal).
	public int shieldMode;

	// The ejectors by id (id 0 unused).
	public EjectorComponent[] ejectorPool = new EjectorComponent[1];

	// An ejector for the entity, on the factory's planet; the entity holds its id.
	public int NewEjectorComponent(int entityId)
	{
		int id = this.ejectorPool.Length;
		System.Array.Resize(ref this.ejectorPool, id + 1);
		EjectorComponent ejector = new EjectorComponent();
		ejector.id = id;
		ejector.entityId = entityId;
		ejector.planetId = this.factory.planetId;
		this.ejectorPool[id] = ejector;
		this.factory.entityPool[entityId].ejectorId = id;
		return id;
	}

	// Where the spraycoaters' custom poses begin among the entity animation poses, and the poses (a position and a direction each).
	public int entityAnimPoseBeginIndex;

	public UnityEngine.Vector3[] entityAnimPoses = new UnityEngine.Vector3[16];

	public void CustomEntityAnimPoseSetBackward(int index, ref UnityEngine.Vector3 position, ref UnityEngine.Vector3 forward)
	{
		if (2 * index + 1 >= this.entityAnimPoses.Length)
		{
			System.Array.Resize(ref this.entityAnimPoses, 2 * index + 2);
		}
		this.entityAnimPoses[2 * index] = position;
		this.entityAnimPoses[2 * index + 1] = forward;
	}

	// The path of the belt a spraycoater left, whose cargo the traffic is to look at again.
	public int spraycoaterChangedPathId;

	public void NotifySpraycoaterBeltChange(int spraycoaterId, int oldBeltId, ref int segPathId)
	{
		this.spraycoaterChangedPathId = segPathId;
	}
}
