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

	// The astro (planet id) the turret is turned on, set by the turret cutscene.
	public int targetAstro;

	public const float TOWER2_PIVOT_Y = 30.4f;

	public const int MUZZLE_RESET_TICK = 180;

	public const float HALF_SENSOR_THICKNESS = 4000f;

	// Aiming ticks before the first shot, ticks between shots, the heat at which it stops, and a shot's cost and damage.
	public const int kAimTicks = 30;

	public const int kFireInterval = 60;

	public const int kMaxHeat = 600;

	public const int kShotEnergy = 20000;

	public const int kLaserDamage = 400;

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.id = value;
		}
	}

	public float realAttactRange
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.attackRange + this.rangeInc;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		this = default(DFSTurretComponent);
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
		// The barrel cools and reloads; a passive hive, or one the player is far from, keeps its turrets idle,
		// else an idle turret starts searching.
		if (this.heat > 0)
		{
			this.heat--;
		}
		if (this.fire > 0)
		{
			this.fire--;
		}
		if (this.muzzleReset > 0)
		{
			this.muzzleReset--;
		}
		if (aggressiveLevel <= EAggressiveLevel.Passive || !is_player_in_range)
		{
			this.NoneState();
		}
		else if (this.state == EDFTurretState.None)
		{
			this.state = EDFTurretState.Searching;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NoneState()
	{
		this.state = EDFTurretState.None;
		this.target = SkillTargetLocal.none;
		this.targetInShootRange = false;
		this.aimt = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector3 GetAimTargetDir(EnemyDFHiveSystem hive, ref SkillTargetLocal target, ref VectorLF3 pos, ref Quaternion rot)
	{
		// The direction from the turret to its target (the player, the one target it takes).
		VectorLF3 targetPos = hive.gameData.mainPlayer.uPosition;
		return (Vector3)(targetPos - (pos + (VectorLF3)(rot * new Vector3(0f, this.muzzleY, 0f)))).normalized;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Aim(EnemyDFHiveSystem hive, EnemyBuilderComponent[] builderPool, EAggressiveLevel aggressiveLevel)
	{
		// A target gone out of range sends the turret back to searching; one in shoot range is fired at once
		// aimed, loaded, not overheated and with the energy a shot takes.
		if (!this.TargetIsInRange(hive, this.target, this.sensorRange, this.realAttactRange, out float dist2))
		{
			this.NoneState();
			this.state = EDFTurretState.Searching;
			return;
		}
		this.aimt++;
		ref EnemyBuilderComponent builder = ref builderPool[this.builderId];
		if (this.targetInShootRange && this.aimt >= DFSTurretComponent.kAimTicks && this.fire == 0 && this.heat < DFSTurretComponent.kMaxHeat && builder.energy >= DFSTurretComponent.kShotEnergy)
		{
			builder.energy -= DFSTurretComponent.kShotEnergy;
			if (this.type == EDFTurretType.Laser)
			{
				this.Shoot_Laser(hive, null);
			}
			else
			{
				this.Shoot_Plasma(hive, null);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SearchTarget(EnemyDFHiveSystem hive, EAggressiveLevel aggressiveLevel)
	{
		SkillTargetLocal player = new SkillTargetLocal
		{
			type = ETargetType.Player,
			id = 1
		};
		if (aggressiveLevel > EAggressiveLevel.Passive && this.TargetIsInRange(hive, player, this.sensorRange, this.realAttactRange, out float dist2))
		{
			this.target = player;
			this.state = EDFTurretState.Aiming;
			this.aimt = 0;
			return true;
		}
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool TargetIsInRange(EnemyDFHiveSystem hive, SkillTargetLocal target, float sensorRange, float attackRange, out float dist2)
	{
		dist2 = float.MaxValue;
		if (target.type != ETargetType.Player || hive.gameData.mainPlayer == null)
		{
			return false;
		}
		dist2 = (float)(hive.gameData.mainPlayer.uPosition - hive.sector.enemyPool[this.enemyId].pos).sqrMagnitude;
		this.targetInShootRange = dist2 <= attackRange * attackRange;
		return dist2 <= sensorRange * sensorRange;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shoot_Laser(EnemyDFHiveSystem hive, PrefabDesc pdesc)
	{
		// A laser one-shot from the muzzle to the player, flown by the sector's skill system.
		VectorLF3 muzzle = hive.sector.enemyPool[this.enemyId].pos + (VectorLF3)(this.localDir * this.muzzleY);
		SpaceLaserOneShot shot = default(SpaceLaserOneShot);
		shot.astroId = hive.hiveAstroId;
		shot.beginPosU = muzzle;
		shot.endPosU = hive.gameData.mainPlayer.uPosition;
		shot.damage = DFSTurretComponent.kLaserDamage * this.level;
		shot.life = 1;
		shot.mask = ETargetTypeMask.Player;
		shot.caster = new SkillTarget
		{
			type = ETargetType.Enemy,
			id = this.enemyId,
			astroId = hive.hiveAstroId
		};
		shot.target = new SkillTarget
		{
			type = ETargetType.Player,
			id = this.target.id
		};
		hive.sector.skillSystem.spaceLaserOneShotList.Add(shot);
		this.fire = DFSTurretComponent.kFireInterval;
		this.heat += DFSTurretComponent.kFireInterval;
		this.muzzleReset = DFSTurretComponent.MUZZLE_RESET_TICK;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Shoot_Plasma(EnemyDFHiveSystem hive, PrefabDesc pdesc)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool DetermineSearchTarget(long time)
	{
		// Turrets search in turns, each every ten ticks.
		return (time + this.id) % 10 == 0;
	}

	// What the turret cutscenes turn the turret on besides its astro: the kind and id of the target, and the
	// state they put it in.
	public EnemyTargetType targetType;

	public int targetId;

	public EEnemyTurretState State;
}
