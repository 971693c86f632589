using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skills of the space sector: the space lasers (one-shots and sweeps) that fly each tick, the ray
/// tests that find what they hit, and the references the skills hold on their targets.
/// </summary>
public class SkillSystem
{
	public SpaceSector sector;

	public GameData gameData;

	public int id;

	public AstroPose[] astroPoses;

	public FactorySystem factorySystem;

	public MultithreadSystem multithreadSystem;

	public CargoTraffic traffic;

	// The hit radius of an enemy unit for the ray tests.
	public float unitHitRadius = 8f;

	public float laserOneShotSpeed = 1f;

	public int laserOneShotCursor;

	// The ticks a one-shot lives, by the kind of target it flies to.
	public Dictionary<ETargetType, int> lifeList = new Dictionary<ETargetType, int>();

	public DataPool<SpaceLaserOneShot> spaceLaserOneShotPool = new DataPool<SpaceLaserOneShot>();

	public int spaceLaserOneShotCursor;

	public List<SpaceLaserOneShot> spaceLaserOneShotList = new List<SpaceLaserOneShot>();

	public List<SpaceLaserSweep> spaceLaserSweepList = new List<SpaceLaserSweep>();

	public List<SpaceLaserSweepRenderingData> spaceLaserSweepRenderingList = new List<SpaceLaserSweepRenderingData>();

	// How many skills hold each target (by kind, id and astro).
	public Dictionary<(ETargetType, int, int), int> targetRefs = new Dictionary<(ETargetType, int, int), int>();

	public void Init(SpaceSector _sector)
	{
		this.sector = _sector;
		this.gameData = _sector.gameData;
		this.multithreadSystem = new MultithreadSystem();
		this.multithreadSystem.gameData = this.gameData;
		this.multithreadSystem.astrosData = this.gameData.galaxy.astros;
		this.astroPoses = new AstroPose[this.multithreadSystem.astrosData.Length];
		this.factorySystem = new FactorySystem();
		this.traffic = new CargoTraffic();
		this.traffic.beltSpeed = 10;
		this.lifeList[ETargetType.None] = 1;
		this.lifeList[ETargetType.EnemyUnit] = 1;
		this.lifeList[ETargetType.Ground] = 1;
		this.lifeList[ETargetType.Planet] = 1;
		this.lifeList[ETargetType.Star] = 1;
	}

	public void Free()
	{
		this.spaceLaserOneShotList.Clear();
		this.spaceLaserSweepList.Clear();
		this.targetRefs.Clear();
		this.sector = null;
		this.gameData = null;
	}

	// One tick: the lasers fly (the sweeps first, which may fire one-shots), and those whose life ran out go.
	public void GameTick(long time)
	{
		PlanetData local = this.gameData.localPlanet;
		this.factorySystem = (local != null && local.factory != null) ? local.factory.factorySystem : this.factorySystem;
		for (int i = 0; i < this.astroPoses.Length; i++)
		{
			AstroData astro = this.multithreadSystem.astrosData[i];
			this.astroPoses[i].uPos = (astro != null) ? astro.uPos : VectorLF3.zero;
			this.astroPoses[i].uRot = Quaternion.identity;
			this.astroPoses[i].factoryIndex = (astro != null && astro.planet == local) ? -1 : i;
		}
		VectorLF3 relativePos = VectorLF3.zero;
		Quaternion relativeRot = Quaternion.identity;
		this.spaceLaserSweepRenderingList.Clear();
		for (int i = 0; i < this.spaceLaserSweepList.Count; i++)
		{
			SpaceLaserSweep sweep = this.spaceLaserSweepList[i];
			sweep.BeforeTickSkillLogic(this, ERayTestSkillType.spaceLaserSweep);
			sweep.TickSkillLogic(this, ref relativePos, ref relativeRot);
			this.spaceLaserSweepList[i] = sweep;
		}
		this.spaceLaserSweepList.RemoveAll((SpaceLaserSweep s) => s.life <= 0);
		for (int i = 0; i < this.spaceLaserOneShotList.Count; i++)
		{
			SpaceLaserOneShot shot = this.spaceLaserOneShotList[i];
			shot.BeforeTickSkillLogic(this, ERayTestSkillType.spaceLaserOneShot);
			shot.TickSkillLogic(this, ref relativePos, ref relativeRot);
			this.spaceLaserOneShotList[i] = shot;
		}
		for (int i = this.spaceLaserOneShotList.Count - 1; i >= 0; i--)
		{
			SpaceLaserOneShot shot = this.spaceLaserOneShotList[i];
			if (shot.life <= 0)
			{
				shot.HandleSkillTargetRemove(this);
				if (shot.id > 0)
				{
					this.spaceLaserOneShotPool.Remove(shot.id);
				}
				this.spaceLaserOneShotList.RemoveAt(i);
			}
		}
		this.laserOneShotCursor++;
	}

	// The nearest live enemy unit that the segment from begin to end passes within the hit radius of
	// (where the mask lets enemies be hit); the hit point goes to the factory system's hit result.
	// extendedDistWhenMiss is how far the segment reached, 0 on a hit.
	public (SkillSystem skillSystem, SkillTargetLocal targetLocal, int extendedDistWhenMiss) RayTestSkillLogic(ERayTestSkillType type, VectorLF3 begin, Vector3 end, ETargetTypeMask mask)
	{
		SkillTargetLocal target = SkillTargetLocal.none;
		VectorLF3 seg = (VectorLF3)end - begin;
		double len = seg.magnitude;
		if ((mask & ETargetTypeMask.Enemy) == ETargetTypeMask.None || len <= 0.0 || this.sector.enemyPool == null)
		{
			return (this, target, (int)len);
		}
		VectorLF3 dir = seg / len;
		double best = double.MaxValue;
		double r = this.unitHitRadius;
		for (int i = 1; i < this.sector.enemyCursor; i++)
		{
			ref EnemyData enemy = ref this.sector.enemyPool[i];
			if (enemy.id != i || enemy.hp <= 0)
			{
				continue;
			}
			VectorLF3 toEnemy = enemy.pos - begin;
			double along = toEnemy.x * dir.x + toEnemy.y * dir.y + toEnemy.z * dir.z;
			if (along < 0.0 || along > len + r || toEnemy.sqrMagnitudeLF - along * along > r * r || along >= best)
			{
				continue;
			}
			best = along;
			target.type = ETargetType.EnemyUnit;
			target.id = i;
		}
		if (target.id > 0)
		{
			this.factorySystem.laserOneShotHitResult[0] = begin + dir * best;
			return (this, target, 0);
		}
		return (this, target, (int)len);
	}

	// The sweep at its place this tick: the ray from begin to the sweep's point on its arc, and what it hit.
	public SkillTargetLocal LaserSweepLogic(Vector3 begin, Vector3 sweepDelta, int lifemax, int life, Vector3 muzzleOffset, out bool notifyAstroHit, out VectorLF3 hitPosU)
	{
		notifyAstroHit = false;
		Vector3 aim = begin + muzzleOffset + sweepDelta * ((float)(lifemax - life + 1) / (float)this.traffic.beltSpeed);
		(SkillSystem _, SkillTargetLocal target, int _) = this.RayTestSkillLogic(ERayTestSkillType.spaceLaserSweep, begin, aim, ETargetTypeMask.Enemy);
		hitPosU = (target.id > 0) ? this.factorySystem.laserOneShotHitResult[0] : (VectorLF3)aim;
		return target;
	}

	public void AddSpaceLaserSweepRenderingData(Vector3 begin, Vector3 dir, Vector3 delta, int lifemax, int life, uint flag, uint layer)
	{
		SpaceLaserSweepRenderingData data = default(SpaceLaserSweepRenderingData);
		data.id = this.spaceLaserSweepRenderingList.Count + 1;
		data.beginPos = begin;
		data.endPos = begin + delta;
		data.life = life;
		this.spaceLaserSweepRenderingList.Add(data);
	}

	public SkillTarget CreateRuntimeSkillTarget(SkillTargetLocal local)
	{
		SkillTarget target = new SkillTarget
		{
			type = local.type,
			id = local.id,
			astroId = (this.gameData.localPlanet != null) ? this.gameData.localPlanet.astroId : 0
		};
		target.AddRefToTargetPool(this);
		return target;
	}

	// The nearest target of the kind (of the object type idType) within the range of the main player. The build
	// keeps no ground enemies, bases of non-player characters nor fields: none is found (the target has no type).
	public void TargetFindForType(SkillTargetType type, float range, int count, int idType, out TargetStruct target)
	{
		target = default(TargetStruct);
	}

	// The sounds of the planets, by astro id (none where a planet has none).
	public PlanetAudio[] planetAudio;
}
