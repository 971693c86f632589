/*
 * Spraycoater that sits over a cargo belt and is fed from an inc belt. Setting either belt id
 * calls Reshape, which finds the belt point the spray falls on and poses the entity's two anim
 * joints. InternalUpdate waits while the anim timer runs. It then tries to take a neutral cargo at
 * that point and writes the working and empty flags into the traffic's spraycoater pool.
 * SetPCState reports GENERATING when incAbility is 3 and NORMAL otherwise.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial struct SpraycoaterComponent
{
	public int id;

	public int entityId;

	public int pcId;

	public int cargoBeltId;

	public int incBeltId;

	public int incItemId;

	public int incAbility;

	public int incSprayTimes;

	public int incCount;

	public int extraIncCount;

	public int incCapacity;

	public bool incUsed;

	public int sprayTime;

	public int cargoBeltItemId;

	// Whether a cargo is being sprayed, the belt (path id * 1000 + belt index) and point the spray falls on.
	public bool spraying;

	public int deltaBeltSegPathId;

	public Vector3 deltaBeltPosition;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		id = 0;
		entityId = 0;
		pcId = 0;
		cargoBeltId = 0;
		incBeltId = 0;
		incItemId = 0;
		incAbility = 0;
		incSprayTimes = 0;
		incCount = 0;
		extraIncCount = 0;
		incCapacity = 0;
		incUsed = false;
		sprayTime = 0;
		cargoBeltItemId = 0;
	}

	/// <summary>
	/// spraying, deltaBeltSegPathId and deltaBeltPosition are not written, and Import leaves them
	/// as they were.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(id);
		w.Write(entityId);
		w.Write(pcId);
		w.Write(cargoBeltId);
		w.Write(incBeltId);
		w.Write(incItemId);
		w.Write(incAbility);
		w.Write(incSprayTimes);
		w.Write(incCount);
		w.Write(extraIncCount);
		w.Write(incCapacity);
		w.Write(incUsed);
		w.Write(sprayTime);
		w.Write(cargoBeltItemId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		id = r.ReadInt32();
		entityId = r.ReadInt32();
		pcId = r.ReadInt32();
		cargoBeltId = r.ReadInt32();
		incBeltId = r.ReadInt32();
		incItemId = r.ReadInt32();
		incAbility = r.ReadInt32();
		incSprayTimes = r.ReadInt32();
		incCount = r.ReadInt32();
		extraIncCount = r.ReadInt32();
		incCapacity = r.ReadInt32();
		incUsed = r.ReadBoolean();
		sprayTime = r.ReadInt32();
		cargoBeltItemId = r.ReadInt32();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPCState(PowerConsumerComponent[] pcPool)
	{
		if (incAbility == 3)
		{
			pcPool[pcId].SetPCState(ENetworkStatus.GENERATING, ECoverageStatus.FULL);
		}
		else
		{
			pcPool[pcId].SetPCState(ENetworkStatus.NORMAL, ECoverageStatus.FULL);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCargoBeltId(PlanetFactory _factory, AnimData[] _animPool, int _cargoBeltId)
	{
		// An unchanged id does nothing. A new nonzero belt clears the spray time and the cargo
		// item. The factory system is then told of the change, with the old belt's path id passed
		// by reference, and the poses are rebuilt.
		if (cargoBeltId != _cargoBeltId)
		{
			int oldBeltId = cargoBeltId;
			cargoBeltId = _cargoBeltId;
			if (cargoBeltId != 0)
			{
				sprayTime = 0;
				cargoBeltItemId = 0;
			}
			_factory.planet.factorySystem.NotifySpraycoaterBeltChange(id, oldBeltId, ref _factory.cargoTraffic.beltPool[oldBeltId].segPathId);
			Reshape(_factory, _animPool);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIncBeltId(PlanetFactory _factory, AnimData[] _animPool, int _incBeltId)
	{
		if (incBeltId != _incBeltId)
		{
			incBeltId = _incBeltId;
			Reshape(_factory, _animPool);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector3 GetReshapeData(Vector3 _pos, Quaternion _rot)
	{
		// Point 10 units along the rotation's up from the position. Example: identity rotation at
		// (0, 0, 0) → (0, 10, 0).
		return _pos + 10f * (_rot * Vector3.up);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reshape(PlanetFactory factory, AnimData[] _animPool)
	{
		// The anim starts at stage 1 with a prepare length of 1 and a working length of 0. It
		// replaces the entity's pool entry at the end.
		AnimData animData = default(AnimData);
		animData.time = 0f;
		animData.stage = 1u;
		animData.prepare_length = 1f;
		animData.working_length = 0f;
		if (cargoBeltId != 0)
		{
			int segPathId = factory.cargoTraffic.beltPool[cargoBeltId].segPathId;
			CargoPath cargoPath = factory.cargoTraffic.pathPool[segPathId];
			// A belt whose id equals the negated outputId of its path keeps the previous delta
			// point.
			if (cargoBeltId != -cargoPath.outputId)
			{
				// Without an output direction, the segment list first drops one segment from each
				// end. Then, while its second-to-last segment is an Input, each pass drops one
				// from the start and two from the end. The first segment left gives the index.
				if (cargoPath.outputDirIndex < 0)
				{
					ArrayPointer<PathManager.BeltSegment> beltSegments = cargoPath.GetBeltSegments();
					for (beltSegments = beltSegments.Slice(1, beltSegments.Length - 2); beltSegments.Length > 2 && beltSegments[^2].dir == EBeltDir.Input; beltSegments = beltSegments.Slice(1, beltSegments.Length - 3)) { }
					// The point id packs path id × 1000 plus segment index. Example: path 7, index
					// 12 → 7012. InternalUpdate recovers the path with / 1000.
					deltaBeltSegPathId = cargoPath.id * 1000 + cargoPath.GetBeltSegmentIndex(beltSegments.start);
				}
				else
				{
					deltaBeltSegPathId = cargoPath.id * 1000 + cargoPath.GetBeltSegmentIndex(cargoPath.outputDirIndex);
				}
				deltaBeltPosition = cargoPath.Evaluate(cargoPath.CastGlobalBeltIndexToEvenlyLocalIndex(deltaBeltSegPathId), cargoPath.outputDirIndex < 0);
			}
		}
		int entityAnimPoseBeginIndex = factory.factorySystem.entityAnimPoseBeginIndex;
		// With no inc belt, the point is cleared and the position becomes (0, 0, 1).
		if (incBeltId == 0)
		{
			deltaBeltSegPathId = 0;
			deltaBeltPosition = new Vector3(0f, 0f, 1f);
		}
		// Pose slot 2 × id holds the head, 10 units up and facing the entity's forward. Slot 2 ×
		// id + 1 holds the spray point, facing straight down.
		factory.entityPool[entityId].localRotation.Forward(out var forward);
		Vector3 position = GetReshapeData(factory.entityPool[entityId].localPosition, factory.entityPool[entityId].localRotation);
		factory.factorySystem.CustomEntityAnimPoseSetBackward(entityAnimPoseBeginIndex + 2 * id, ref position, ref forward);
		position = deltaBeltPosition;
		forward = new Vector3(0f, -1f, 0f);
		factory.factorySystem.CustomEntityAnimPoseSetBackward(entityAnimPoseBeginIndex + 2 * id + 1, ref position, ref forward);
		_animPool[entityId] = animData;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InternalUpdate(CargoTraffic _traffic, AnimData[] _animPool, int[] consumeRegister)
	{
		AnimData animData = _animPool[entityId];
		// Nothing runs while the anim timer is nonzero.
		if (animData.time != 0f)
		{
			return;
		}
		ML_SpraycoaterComponent[] spraycoaterPool = _traffic.spraycoaterPool;
		// With no cargo belt, the anim stops and the coater is marked not working and empty.
		if (cargoBeltId == 0)
		{
			animData.time = (animData.local_time = (animData.power = 0f));
			_animPool[entityId] = animData;
			spraycoaterPool[id].isWorking = false;
			spraycoaterPool[id].isEmpty = true;
			return;
		}
		// With no inc belt, the update stops here and the flags keep their values.
		if (incBeltId == 0)
		{
			return;
		}
		// When there is a point, spraying ends only when a neutral cargo is taken there, and its
		// item id is kept. Without a point, spraying ends at once and the item resets to 0.
		if (spraying)
		{
			if (deltaBeltSegPathId != 0)
			{
				CargoPath cargoPath3 = _traffic.pathPool[deltaBeltSegPathId / 1000];
				if (_traffic.ConsumeNeutralCargo(cargoPath3.CastGlobalBeltIndexToEvenlyLocalIndex(deltaBeltSegPathId), out cargoBeltItemId))
				{
					spraying = false;
					sprayTime = 0;
				}
			}
			else
			{
				spraying = false;
				sprayTime = 0;
				cargoBeltItemId = 0;
			}
		}
		// After either branch, the anim resets and the coater is marked not working and not empty.
		animData.time = (animData.local_time = (animData.power = 0f));
		_animPool[entityId] = animData;
		spraycoaterPool[id].isWorking = false;
		spraycoaterPool[id].isEmpty = false;
	}
}
