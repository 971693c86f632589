/*
 * Holds one pooled laser shot that travels through space and moves it forward one tick at a time.
 * BeforeTickSkillLogic runs first and may add the caster's and target's references to the skill
 * system's target counts. TickSkillLogic then shifts the shot by the frame offset, ray-tests from
 * its start to its end plus its end velocity, and on a hit dispatches a ray event with regulated
 * damage to the factory system. A miss, a negative ray result, or a hit on a dark fog matrix,
 * enemy unit, ground, planet or star ends the shot by setting life to -1. HandleSkillTargetRemove
 * drops the counted references and leaves both targets as none.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct SpaceLaserOneShot : IPoolElement
{
	public int id;

	public int astroId;

	public int atfAstroId;

	public int atfRayId;

	public VectorLF3 beginPosU;

	public VectorLF3 endPosU;

	public Vector3 muzzleOffset;

	public Vector3 deltaPos;

	public Vector3 endVelU;

	public int damage;

	public int life;

	public ETargetTypeMask mask;

	/// <summary>
	/// Only a target or caster with an id above 0 takes part in the skill system's reference
	/// counts.
	/// </summary>
	public SkillTarget target;

	public SkillTarget caster;

	/// <summary>
	/// Extra reach added to the ray. The ray test writes a new value back into it: a negative value
	/// ends the shot, and on a miss a positive value pushes endPosU forward.
	/// </summary>
	public int extendedDistWhenMiss;

	/// <summary>
	/// Goes up by one for each hit. Export does not write it.
	/// </summary>
	public int hitIndex;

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

	/// <summary>
	/// Returns the shot to empty for the pool. Target and caster go to type None with zero ids.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		id = 0;
		astroId = 0;
		beginPosU = default(VectorLF3);
		deltaPos = default(Vector3);
		endVelU = default(Vector3);
		damage = 0;
		life = 0;
		target.type = ETargetType.None;
		target.id = 0;
		target.astroId = 0;
		caster.type = ETargetType.None;
		caster.id = 0;
		caster.astroId = 0;
		extendedDistWhenMiss = 0;
		hitIndex = 0;
	}

	/// <summary>
	/// Fields are written in a fixed order, and Import reads them back in that same order. Universe
	/// positions are written as doubles, offsets and velocities as floats, the mask as a uint and
	/// target types as ints.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(id);
		w.Write(astroId);
		w.Write(atfAstroId);
		w.Write(atfRayId);
		w.Write(beginPosU.x);
		w.Write(beginPosU.y);
		w.Write(beginPosU.z);
		w.Write(endPosU.x);
		w.Write(endPosU.y);
		w.Write(endPosU.z);
		w.Write(muzzleOffset.x);
		w.Write(muzzleOffset.y);
		w.Write(muzzleOffset.z);
		w.Write(deltaPos.x);
		w.Write(deltaPos.y);
		w.Write(deltaPos.z);
		w.Write(endVelU.x);
		w.Write(endVelU.y);
		w.Write(endVelU.z);
		w.Write(damage);
		w.Write(life);
		w.Write((uint)mask);
		w.Write((int)target.type);
		w.Write(target.id);
		w.Write(target.astroId);
		w.Write((int)caster.type);
		w.Write(caster.id);
		w.Write(caster.astroId);
		w.Write(extendedDistWhenMiss);
	}

	/// <summary>
	/// Must read the same order and widths that Export writes, or every later field shifts.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		id = r.ReadInt32();
		astroId = r.ReadInt32();
		atfAstroId = r.ReadInt32();
		atfRayId = r.ReadInt32();
		beginPosU = new VectorLF3(r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
		endPosU = new VectorLF3(r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
		muzzleOffset = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		deltaPos = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		endVelU = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		damage = r.ReadInt32();
		life = r.ReadInt32();
		mask = (ETargetTypeMask)r.ReadUInt32();
		target.type = (ETargetType)r.ReadInt32();
		target.id = r.ReadInt32();
		target.astroId = r.ReadInt32();
		caster.type = (ETargetType)r.ReadInt32();
		caster.id = r.ReadInt32();
		caster.astroId = r.ReadInt32();
		extendedDistWhenMiss = r.ReadInt32();
	}

	/// <summary>
	/// Drops the counted references and sets target and caster to none. An id of 0 or less was
	/// never counted, so it is left as it is.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HandleSkillTargetRemove(SkillSystem skillSystem)
	{
		if (target.id > 0)
		{
			target = target.RemoveRefFromTargetPool(skillSystem);
		}
		if (caster.id > 0)
		{
			caster = caster.RemoveRefFromTargetPool(skillSystem);
		}
	}

	/// <summary>
	/// Adds a reference for a caster or target whose type is None but whose key is still in the
	/// pool. Ids of 0 or less are skipped.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BeforeTickSkillLogic(SkillSystem skillSystem, ERayTestSkillType skillType)
	{
		if (caster.id > 0 && caster.type == ETargetType.None && caster.IsRefInTargetPool(skillSystem))
		{
			caster.AddRefToTargetPool(skillSystem);
		}
		if (target.id > 0 && target.type == ETargetType.None && target.IsRefInTargetPool(skillSystem))
		{
			target.AddRefToTargetPool(skillSystem);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TickSkillLogic(SkillSystem skillSystem, ref VectorLF3 relativePos, ref Quaternion relativeRot)
	{
		// Both ends move by this frame's relative offset before any distance is measured.
		beginPosU += (Vector3)relativePos;
		endPosU += (Vector3)relativePos;
		life--;
		// Distance covered this tick: ten times the length of the end velocity, less the frame
		// offset and the rotated delta, plus one, so it is never below 1. Example: a length of 3
		// gives a step of 31.
		float step = (float)(endVelU - relativePos - relativeRot * deltaPos).magnitude * 10f + 1f;
		ERayTestSkillType eRayTestSkillType = ERayTestSkillType.GetFullRes;
		FactorySystem factorySystem = skillSystem.factorySystem;
		VectorLF3 normalized = (endPosU - beginPosU).normalized;
		// If the extra reach plus castLaserExRes fits in one step, the test skips units and battle
		// bases. Otherwise the end velocity is rebuilt along the direction. Example: extra 0,
		// exRes 62, step 31 → step becomes 2, endVelU becomes the rotated delta plus 2 ×
		// direction, endPosU snaps back to beginPosU, and the extra reach resets to 0.
		if ((float)(extendedDistWhenMiss + factorySystem.castLaserExRes) <= step)
		{
			eRayTestSkillType = ERayTestSkillType.SkipUnitAndBattleBase;
		}
		else
		{
			step = (float)(extendedDistWhenMiss + factorySystem.castLaserExRes) / step;
			endVelU = relativeRot * deltaPos + step * normalized;
			endPosU = beginPosU;
			extendedDistWhenMiss = 0;
		}
		// Units are always masked out. A unit caster also masks out its own descendants, so the
		// ray test skips them.
		mask &= ~ETargetTypeMask.Unit;
		if (caster.type == ETargetType.Unit)
		{
			mask &= ~GameMain.data.DescendantMaskFromSkillTarget(caster);
		}
		SkillTargetLocal targetLocal;
		(skillSystem, targetLocal, extendedDistWhenMiss) = skillSystem.RayTestSkillLogic(eRayTestSkillType, beginPosU, (Vector3)endPosU + endVelU, mask);
		if (extendedDistWhenMiss < 0)
		{
			life = -1;
			return;
		}
		if (targetLocal.id > 0)
		{
			hitIndex++;
			// The hit point is read from the first entry of the factory system's hit result array.
			endPosU = factorySystem.laserOneShotHitResult[0];
			factorySystem.GetTargetAstroId(targetLocal, out var localHitId, out var localAstroId);
			switch (localHitId)
			{
			case ETargetType.DarkFogMatrix:
			{
				// A dark fog matrix hit sends its ray event with 1000 added to the ray id and zero
				// damage.
				int darkFogRayOffset = 1000;
				factorySystem.DispatchLocalAstroRayEvent(localAstroId, beginPosU, normalized, darkFogRayOffset + atfRayId, 0u, 0L, stopAndHandle: true);
				life = -1;
				break;
			}
			case ETargetType.EnemyUnit:
			{
				// An enemy hit passes its damage through RegulateDamage first and keeps atfRayId
				// unchanged.
				int enemyDamage = factorySystem.RegulateDamage(damage, localHitId, localAstroId);
				factorySystem.DispatchLocalAstroRayEvent(localAstroId, beginPosU, normalized, atfRayId, enemyDamage, 0L, stopAndHandle: true);
				life = -1;
				break;
			}
			case ETargetType.Ground:
			{
				int groundDamage = factorySystem.RegulateDamage(damage, localHitId, localAstroId);
				// A ground hit gets regulated damage, and like a dark fog matrix hit it adds 1000
				// to the ray id.
				int groundRayOffset = 1000;
				factorySystem.DispatchLocalAstroRayEvent(localAstroId, beginPosU, normalized, groundRayOffset + atfRayId, groundDamage, 0L, stopAndHandle: true);
				life = -1;
				break;
			}
			default:
				// Of the remaining hit types, only planets and stars are handled; any other type
				// leaves life as it was after the decrement. The notify fields are cleared before
				// dispatch, so afterwards notifyLaserHitPlanet shows only this dispatch. If it is
				// set, the local target becomes that astro.
				if (localHitId == ETargetType.Planet || localHitId == ETargetType.Star)
				{
					factorySystem.notifyLaserHitPlanet = false;
					factorySystem.notifyLaserHitAstroId = 0;
					factorySystem.notifyLaserHitHeat = 0;
					int astroDamage = factorySystem.RegulateDamage(damage, localHitId, localAstroId);
					factorySystem.DispatchLocalAstroRayEvent(localAstroId, beginPosU, normalized, atfRayId, astroDamage, 0L, stopAndHandle: true);
					if (factorySystem.notifyLaserHitPlanet)
					{
						targetLocal.id = localAstroId;
						targetLocal.type = ((localHitId == ETargetType.Planet) ? ETargetType.Planet : ETargetType.Star);
					}
					int astroId = factorySystem.planet.astroId;
					// The value astroId / 1000000 - 1 picks where the aux data comes from. A
					// result of 0 (ids 1000000–1999999) reads the station pool at astroId -
					// 1000000, -1 (ids below 1000000) asks for the planet factory, and any other
					// value gives null. Example: 1000005 → 0 → station 5.
					PlanetAuxData planetAux = (astroId / 1000000 - 1) switch
					{
						0 => GameMain.data.galacticTransport.stationPool[astroId - 1000000]?.planetAux, 
						-1 => skillSystem.multithreadSystem.GetPlanetFactory(astroId)?.planet?.aux, 
						_ => null, 
					};
					// The start moves forward by the attack result's distance minus its extended
					// part before the local radius is found.
					beginPosU += normalized * (float)(factorySystem.astroAttackResult.distance - factorySystem.astroAttackResult.extended);
					FSRAttackResult uSRAttackResult = factorySystem.GetLocalRadius(beginPosU, normalized, endPosU, planetAux);
					// Hands the hit astro, the local point and the heat left by the laser dispatch
					// to the notify fields, then flags the event.
					factorySystem.notifyAstroHitAstroId = localAstroId;
					factorySystem.notifyAstroHitPosLocal = uSRAttackResult.pos;
					factorySystem.notifyAstroHitHeat = factorySystem.notifyLaserHitHeat;
					factorySystem.notifyAstroHitEvent = true;
					life = -1;
				}
				break;
			}
			// Every hit returns here, so the miss handling below runs only when nothing was hit.
			return;
		}
		// On a miss, the end moves along the direction by the extra reach scaled by 6E-05.
		// Example: 10000 gives 0.6.
		endPosU += (Vector3)(normalized * (float)extendedDistWhenMiss * 6E-05f);
		extendedDistWhenMiss = 0;
		// When the shot's astro is a planet, the code checks whether the path runs into its
		// surface. A factoryIndex of -1 uses the current factory; any other value looks the
		// factory up.
		if (skillSystem.multithreadSystem.astrosData[atfAstroId].type == EAstroType.Planet)
		{
			PlanetFactory factory = skillSystem.astroPoses[atfAstroId].factoryIndex switch
			{
				-1 => skillSystem.factorySystem.planet.factory, 
				_ => skillSystem.multithreadSystem.GetPlanetFactory(atfAstroId), 
			};
			PlanetAuxData planetAux2 = (atfAstroId / 1000000).astroId2planet(skillSystem)?.aux;
			FSRAttackResult uSRAttackResult = ((factory == null) ? skillSystem.factorySystem.GetLocalRadius(beginPosU, normalized, endPosU, planetAux2) : factory.systemSense.GetLocalRadius(beginPosU, normalized, endPosU, planetAux2));
			// Projects the local-radius point onto the direction. A point ahead of the start
			// (projection ≥ 0) becomes the new end and its radius is zeroed, so only a point
			// behind the start with a nonzero radius counts as a surface hit.
			Vector3 lhs = uSRAttackResult.pos - beginPosU;
			float projection = Vector3.Dot(normalized, lhs);
			if (projection >= 0f)
			{
				uSRAttackResult.pos = beginPosU + normalized * projection;
				uSRAttackResult.radius = 0;
				endPosU = beginPosU + normalized * projection;
			}
			if (uSRAttackResult.radius != 0)
			{
				life = -1;
				factorySystem.notifyAstroHitAstroId = atfAstroId;
				factorySystem.notifyAstroHitPosLocal = uSRAttackResult.pos;
				factorySystem.notifyAstroHitHeat = 0;
				factorySystem.notifyAstroHitEvent = true;
				return;
			}
		}
		// Every other miss also ends the shot.
		life = -1;
	}
}
