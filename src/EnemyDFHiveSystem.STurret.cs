using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFSTurretComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int builderId;

	public int level;

	public EDFTurretState state;

	public EDFTurretType type;

	public SkillTargetLocal target;

	public Vector3 localDir;

	public float muzzleY;

	public int muzzleReset;

	public float attackRange;

	public float sensorRange;

	public float rangeInc;

	public int fire;

	public int heat;

	public int aimt;

	public bool targetInShootRange;

	public const float TOWER2_PIVOT_Y = 30.4f;

	public const int MUZZLE_RESET_TICK = 180;

	public const float HALF_SENSOR_THICKNESS = 4000f;

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			throw null;
		}
	}

	public float realAttactRange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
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
	public void InternalUpdate(PrefabDesc pdesc)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LogicTick(EnemyBuilderComponent[] builderPool, EAggressiveLevel aggressiveLevel, bool is_player_in_range)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NoneState()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector3 GetAimTargetDir(EnemyDFHiveSystem hive, ref SkillTargetLocal target, ref VectorLF3 pos, ref Quaternion rot)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Aim(EnemyDFHiveSystem hive, EnemyBuilderComponent[] builderPool, EAggressiveLevel aggressiveLevel)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SearchTarget(EnemyDFHiveSystem hive, EAggressiveLevel aggressiveLevel)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool TargetIsInRange(EnemyDFHiveSystem hive, SkillTargetLocal target, float sensorRange, float attackRange, out float dist2)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shoot_Laser(EnemyDFHiveSystem hive, PrefabDesc pdesc)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shoot_Plasma(EnemyDFHiveSystem hive, PrefabDesc pdesc)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool DetermineSearchTarget(long time)
	{
		throw null;
	}
}
