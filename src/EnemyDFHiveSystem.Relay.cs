/*
 * Sends a relay from its hive to a planet of the hive's star and keeps it there. Init puts it in
 * the hive with no base and clears the search fields. Each TryDispatchFromHive call makes one
 * SearchTargetPlaceProcess attempt and, on success, copies the found planet and offset into the
 * target fields and starts the outward sail. RelaySailLogic moves the relay's enemy record toward
 * that spot each tick and calls ArriveBase on reaching it. After that, LogicTickBaseMaintain keeps
 * the enemy on the planet and counts ticks.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class DFRelayComponent : IPoolElement
{
	public int id;

	// The ground fleets the relay's base calls ships for.
	public DFGFleet[] dfgFleets;

	public int enemyId;

	public int builderId;

	public int dockIndex;

	public DFDock dock;

	public EnemyDFHiveSystem hive;

	public int hiveAstroId;

	/// <summary>
	/// Planet id the relay sails to and lands on. SearchTargetPlaceProcess compares it across the
	/// hive's relays, so a planet already named here by another relay is skipped.
	/// </summary>
	public int targetAstroId;

	/// <summary>
	/// Offset from the target planet's centre, added straight to the planet's uPos with no rotation
	/// applied.
	/// </summary>
	public Vector3 targetLPos;

	public float targetYaw;

	/// <summary>
	/// Holds NO_BASE, VIRTUAL_BASE or REALIZED_BASE.
	/// </summary>
	public int baseState;

	public int baseId;

	/// <summary>
	/// Ticks since landing. ArriveBase zeroes it and LogicTickBaseMaintain adds one per call.
	/// </summary>
	public int baseTicks;

	public EvolveData baseEvolve;

	public int baseRespawnCD;

	/// <summary>
	/// 1 while sailing out to the target and 0 in the hive or once landed. RelaySailLogic moves the
	/// relay only when this is 1.
	/// </summary>
	public int direction;

	/// <summary>
	/// Holds one of the IN_ codes. Init starts it at IN_HIVE.
	/// </summary>
	public int stage;

	/// <summary>
	/// Sail speed in units per second, zeroed on dispatch and on landing.
	/// </summary>
	public float uSpeed;

	public float param0;

	public const int kMaxCarrierCount = 6;

	public DFCarrierData[] carrierDatas;

	public DFCarrierRenderingData[] carrierRenderers;

	public DFCarrierUIRenderingData[] carrierUIRenderers;

	public DFDock[] carrierDocks;

	public int renderCarrierCount;

	public const int NO_BASE = 0;

	public const int VIRTUAL_BASE = 1;

	public const int REALIZED_BASE = 2;

	public const int IN_DOCK = -2;

	public const int IN_HIVE = -1;

	public const int IN_SPACE = 0;

	public const int IN_PLANET = 1;

	public const int IN_BASE = 2;

	public int searchAstroId;

	public int searchBaseId;

	/// <summary>
	/// Counts search attempts. Taken modulo the star's planet count, it picks the planet to try, so
	/// successive calls walk the planets in order and wrap around.
	/// </summary>
	public int searchChance;

	/// <summary>
	/// Offset found by the last successful search, copied to targetLPos on dispatch.
	/// </summary>
	public Vector3 searchLPos;

	public int searchEntityCursor;

	/// <summary>
	/// One logic tick is 1/60 of a second. A per-second speed times this gives the distance covered
	/// in one tick.
	/// </summary>
	public const double TICK_DELTA_TIME = 0.016666666666666666;

	public const int kCarrier_Max_Energy = 5000000;

	public const int kCarrier_Max_Matter = 6000;

	public const float kCarrier_LiftAlt_Planet = 70f;

	public const float kCarrier_LiftAlt_Hive = 300f;

	/// <summary>
	/// Also the top speed of a relay's own sail in RelaySailLogic.
	/// </summary>
	public const float kCarrier_Sail_Speed = 1800f;

	// The speed a relay gains each tick of its sail.
	public const float kRelay_Accel = 20f;

	public const int KCarrier_Max_Hp = 60000;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDockIndex(int _dockIndex)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(EnemyDFHiveSystem _hive)
	{
		this.hive = _hive;
		this.hiveAstroId = _hive.hiveAstroId;
		this.stage = DFRelayComponent.IN_HIVE;
		this.direction = 0;
		this.baseState = DFRelayComponent.NO_BASE;
		// Clearing the search state restarts the planet walk at index 0 and drops any earlier
		// find.
		this.ResetSearchStates();
	}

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
	public void RealizePlanetBase(SpaceSector sector)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool TryDispatchFromHive()
	{
		// A relay in the hive leaves for a planet of the star that it found to land on.
		if (this.stage != DFRelayComponent.IN_HIVE || !this.SearchTargetPlaceProcess())
		{
			// On failure nothing changes and the relay stays IN_HIVE. A later call tries the next
			// planet.
			return false;
		}
		this.targetAstroId = this.searchAstroId;
		this.targetLPos = this.searchLPos;
		this.direction = 1;
		this.stage = DFRelayComponent.IN_SPACE;
		// Starting from rest, so RelaySailLogic ramps the speed up from zero.
		this.uSpeed = 0f;
		this.param0 = 0f;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int SampleMatterProduction()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int SampleEnergyConsumption()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LogicTickBaseMaintain()
	{
		// The landed relay stands on its planet and goes round with it.
		this.baseTicks++;
		// The offset is not rotated, so the enemy tracks the planet's current position at a fixed
		// world-axis offset.
		this.hive.sector.enemyPool[this.enemyId].pos = this.hive.galaxy.astros[this.targetAstroId].uPos + (VectorLF3)this.targetLPos;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LogicTickLogisticsOrders(bool isCarrierRealized)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LeaveDock()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ArriveDock()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LeaveBase()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ArriveBase()
	{
		// Landed: the relay keeps a base on the planet, which it holds until it is realized.
		this.stage = DFRelayComponent.IN_BASE;
		this.direction = 0;
		this.uSpeed = 0f;
		// Zeroing baseTicks here makes LogicTickBaseMaintain count from the landing.
		this.baseState = DFRelayComponent.VIRTUAL_BASE;
		this.baseTicks = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearBaseReferences()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetSearchStates()
	{
		this.searchAstroId = 0;
		this.searchBaseId = 0;
		this.searchChance = 0;
		this.searchLPos = Vector3.zero;
		this.searchEntityCursor = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SearchTargetPlaceProcess()
	{
		// The planets of the hive's star are tried in turn (one a call); a rocky planet that no other relay
		// of the hive has taken is the place, on the side that faces the hive.
		StarData star = this.hive.starData;
		// A star with no planets yields no place, and this check also keeps the modulo below from
		// dividing by zero.
		if (star.planetCount == 0)
		{
			return false;
		}
		// searchChance grows even when the planet is rejected. With 4 planets, successive calls
		// use indices 0, 1, 2, 3, 0, and so on.
		PlanetData planet = star.planets[this.searchChance++ % star.planetCount];
		// A gas planet fails this attempt only. The next call moves on.
		if (planet.type == EPlanetType.Gas)
		{
			return false;
		}
		ObjectPool<DFRelayComponent> relays = this.hive.relays;
		// Scans every slot below the pool cursor, skipping empty slots and this relay itself.
		for (int i = 0; i < relays.cursor; i++)
		{
			if (relays.buffer[i] != null && relays.buffer[i] != this && relays.buffer[i].targetAstroId == planet.id)
			{
				return false;
			}
		}
		this.searchAstroId = planet.id;
		// The unit vector from the planet's centre toward the hive, times the planet's radius,
		// gives a surface point. It is computed once here, in world axes.
		this.searchLPos = (Vector3)(this.hive.uPos - planet.uPosition).normalized * planet.realRadius;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RelaySailLogic(SpaceSector sector, AstroData[] galaxyAstros, AstroData[] astros, ref EnemyData enemyData, ref AnimData animData, bool keyFrame)
	{
		// Out to the target planet: the relay speeds up to its sail speed and, at the landing place,
		// lands and makes its base.
		if (this.stage != DFRelayComponent.IN_SPACE || this.direction != 1)
		{
			return;
		}
		// The target is rebuilt every tick from the planet's current uPos, so the relay follows a
		// moving planet.
		VectorLF3 target = astros[this.targetAstroId].uPos + (VectorLF3)this.targetLPos;
		VectorLF3 toTarget = target - enemyData.pos;
		double dist = toTarget.magnitude;
		// Speed grows by 20 per tick up to 1800, reaching the cap after 90 ticks. At the cap a
		// tick covers 1800/60 = 30 units; on the first tick it covers 20/60 ≈ 0.33.
		this.uSpeed = Mathf.Min(this.uSpeed + DFRelayComponent.kRelay_Accel, DFRelayComponent.kCarrier_Sail_Speed);
		double step = this.uSpeed * DFRelayComponent.TICK_DELTA_TIME;
		animData.time += (float)DFRelayComponent.TICK_DELTA_TIME;
		// uSpeed is at least 20 here, so step is always positive. A relay already on the spot
		// (dist 0) therefore lands instead of dividing by zero below, and snapping to the target
		// keeps it from overshooting.
		if (dist <= step)
		{
			enemyData.pos = target;
			// ArriveBase then sets stage to IN_BASE, so the relay ends this tick IN_BASE.
			this.stage = DFRelayComponent.IN_PLANET;
			this.ArriveBase();
			return;
		}
		// Moves exactly step units along the straight line toward the target.
		enemyData.pos += toTarget * (step / dist);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float MapLenToToRotSens(double lenTo)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CarrierSailLogic(long timeGene, AstroData[] galaxyAstros, AstroData[] astros)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CarrierSailLogicVirtual()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCarrierRealized(bool realized, SpaceSector sector, int starAstroId, AstroData[] astroPoses)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int QueryIdleCarrierIndex()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddCarrier(bool realized, int index, int direction, int matter, int energy)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveCarrier(int index)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void KillCarrier(int index)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveAllCarriers()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CheckLandCondition(PlanetFactory factory, Vector3 tarpos)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SearchLandPlaceDuringSailing(PlanetFactory factory)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void lpos2upos_out(ref VectorLF3 _upos, ref Quaternion _urot, ref Vector3 _lpos, out VectorLF3 _result)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void lpos2upos_out(ref VectorLF3 _upos, ref Quaternion _urot, ref VectorLF3 _lpos, out VectorLF3 _result)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public VectorLF3 cubic_bezier(double t, ref VectorLF3 p0, ref VectorLF3 p1, ref VectorLF3 p2, ref VectorLF3 p3)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugGUI()
	{
		throw null;
	}
}
