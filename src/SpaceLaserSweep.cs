/*
 * Pooled sweeping laser that moves its aim from sweepFrom toward sweepTo over its life. Each tick,
 * TickSkillLogic asks the skill system's sweep logic for a hit, counts life down and queues
 * rendering data. On a hit while life remains, it allocates a SpaceLaserOneShot at the hit point
 * and adds it to the one-shot list. An astro hit ends the sweep. BeforeTickSkillLogic runs first
 * and re-adds the caster's reference when its type is None but its key is still counted.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct SpaceLaserSweep : IPoolElement
{
	public int id;

	public int astroId;

	public int hitIndex;

	public int atfAstroId;

	public int atfRayId;

	public Vector3 beginPos;

	public Vector3 sweepFrom;

	public Vector3 sweepTo;

	public Vector3 muzzleOffset;

	public Vector3 endPos;

	public int life;

	public int lifemax;

	public int damage;

	public int damageInterval;

	public ETargetTypeMask mask;

	public SkillTarget caster;

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			id = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		id = 0;
		astroId = 0;
		beginPos = default(Vector3);
		sweepFrom = default(Vector3);
		sweepTo = default(Vector3);
		endPos = default(Vector3);
		life = 0;
		lifemax = 0;
		damage = 0;
		caster.type = ETargetType.None;
		caster.id = 0;
		caster.astroId = 0;
	}

	/// <summary>
	/// Must keep the same order as Import. sweepFrom, sweepTo, muzzleOffset and hitIndex are not
	/// written.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(id);
		w.Write(astroId);
		w.Write(atfAstroId);
		w.Write(atfRayId);
		w.Write(beginPos.x);
		w.Write(beginPos.y);
		w.Write(beginPos.z);
		w.Write(endPos.x);
		w.Write(endPos.y);
		w.Write(endPos.z);
		w.Write(life);
		w.Write(lifemax);
		w.Write(damage);
		w.Write(damageInterval);
		w.Write((int)caster.type);
		w.Write(caster.id);
		w.Write(caster.astroId);
		w.Write((uint)mask);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		id = r.ReadInt32();
		astroId = r.ReadInt32();
		atfAstroId = r.ReadInt32();
		atfRayId = r.ReadInt32();
		beginPos = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		endPos = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		life = r.ReadInt32();
		lifemax = r.ReadInt32();
		damage = r.ReadInt32();
		damageInterval = r.ReadInt32();
		caster.type = (ETargetType)r.ReadInt32();
		caster.id = r.ReadInt32();
		caster.astroId = r.ReadInt32();
		mask = (ETargetTypeMask)r.ReadUInt32();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BeforeTickSkillLogic(SkillSystem skillSystem, ERayTestSkillType skillType)
	{
		if (caster.id > 0 && caster.type == ETargetType.None && caster.IsRefInTargetPool(skillSystem))
		{
			caster.AddRefToTargetPool(skillSystem);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TickSkillLogic(SkillSystem skillSystem, ref VectorLF3 relativePos, ref Quaternion relativeRot)
	{
		// The frame offset is applied only when its squared length exceeds 1, so smaller shifts
		// leave the sweep ends in place.
		if (relativePos.sqrMagnitudeLF > 1.0)
		{
			sweepFrom += (Vector3)relativePos;
			sweepTo += (Vector3)relativePos;
		}
		Vector3 sweepDelta = sweepTo - sweepFrom;
		// Share of the sweep reached this tick: (lifemax - life + 1) divided by the traffic's
		// beltSpeed. Example: lifemax 60, life 60, beltSpeed 30 → 1/30.
		float sweepRatio = (float)(lifemax - life + 1) / (float)skillSystem.traffic.beltSpeed;
		Vector3 normalized = (relativeRot * muzzleOffset + sweepFrom + sweepDelta * sweepRatio - beginPos).normalized;
		bool notifyAstroHit;
		VectorLF3 hitPosU;
		SkillTargetLocal targetLocal = skillSystem.LaserSweepLogic(beginPos, sweepDelta, lifemax, life, muzzleOffset, out notifyAstroHit, out hitPosU);
		life--;
		// Rendering data is queued before the life check, so the last tick is still drawn.
		skillSystem.AddSpaceLaserSweepRenderingData(beginPos, normalized, endPos - beginPos, lifemax, life, 0u, 1u);
		// Once life reaches 0, no shot is spawned and an astro hit is not acted on.
		if (life <= 0)
		{
			return;
		}
		if (targetLocal.id > 0)
		{
			// hitIndex goes up for enemy units. It also goes up for ground, but only when the hit
			// is not this sweep's own atf astro of that type.
			if (skillSystem.factorySystem.GetTargetAstroId(targetLocal, out var localHitId, out var localAstroId) && (localHitId == ETargetType.EnemyUnit || (localHitId == ETargetType.Ground && (targetLocal.id != atfAstroId || targetLocal.type != localHitId))))
			{
				hitIndex++;
			}
			SpaceLaserOneShot data = default(SpaceLaserOneShot);
			(data.id, skillSystem.spaceLaserOneShotCursor) = skillSystem.spaceLaserOneShotPool.Alloc();
			data.ID = data.id;
			data.astroId = astroId;
			data.atfAstroId = atfAstroId;
			// The ray id is hitIndex, made negative when the skill system id is odd, plus ten
			// times the sum of twice the low 10 bits of laserOneShotCursor and the parity of life.
			// Example: hitIndex 3, even id, cursor 5, life 7 → 3 + (10 + 1) × 10 = 113.
			data.atfRayId = hitIndex * (1 - (skillSystem.id & 1) * 2) + ((int)(skillSystem.laserOneShotCursor & 0x3FF) * 2 + life % 2) * 10;
			data.mask = mask;
			data.target = skillSystem.CreateRuntimeSkillTarget(targetLocal);
			// The shot's life comes from lifeList, looked up by the hit target's type.
			data.life = skillSystem.lifeList[targetLocal.type];
			data.caster = caster;
			data.damage = damage;
			data.extendedDistWhenMiss = 0;
			data.hitIndex = hitIndex;
			data.beginPosU = (Vector3)hitPosU;
			data.muzzleOffset = muzzleOffset;
			normalized.Normalize();
			data.deltaPos = normalized * 2000f;
			data.endVelU = sweepDelta * skillSystem.traffic.beltSpeed;
			// End point: the hit point, plus the end velocity over life - 1 ticks, plus the
			// direction scaled by the deltaPos length (2000), laserOneShotSpeed and 0.1.
			data.endPosU = hitPosU + (VectorLF3)((Vector3)(VectorLF3)data.endVelU * (data.life - 1) + normalized * data.deltaPos.magnitude * skillSystem.laserOneShotSpeed * 0.1f);
			skillSystem.spaceLaserOneShotList.Add(data);
		}
		if (notifyAstroHit)
		{
			// An astro hit ends the sweep on this tick.
			life = -1;
		}
	}
}
