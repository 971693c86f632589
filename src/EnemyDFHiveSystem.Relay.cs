using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class DFRelayComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int builderId;

	public int dockIndex;

	public DFDock dock;

	public EnemyDFHiveSystem hive;

	public int hiveAstroId;

	public int targetAstroId;

	public Vector3 targetLPos;

	public float targetYaw;

	public int baseState;

	public int baseId;

	public int baseTicks;

	public EvolveData baseEvolve;

	public int baseRespawnCD;

	public int direction;

	public int stage;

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

	public int searchChance;

	public Vector3 searchLPos;

	public int searchEntityCursor;

	public const double TICK_DELTA_TIME = 0.016666666666666666;

	public const int kCarrier_Max_Energy = 5000000;

	public const int kCarrier_Max_Matter = 6000;

	public const float kCarrier_LiftAlt_Planet = 70f;

	public const float kCarrier_LiftAlt_Hive = 300f;

	public const float kCarrier_Sail_Speed = 1800f;

	public const int KCarrier_Max_Hp = 60000;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDockIndex(int _dockIndex)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(EnemyDFHiveSystem _hive)
	{
		throw null;
	}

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
		throw null;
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
		throw null;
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
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearBaseReferences()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetSearchStates()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SearchTargetPlaceProcess()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RelaySailLogic(SpaceSector sector, AstroData[] galaxyAstros, AstroData[] astros, ref EnemyData enemyData, ref AnimData animData, bool keyFrame)
	{
		throw null;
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
