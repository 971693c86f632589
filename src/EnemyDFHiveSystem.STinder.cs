/*
 * Pool element recording a tinder's trip from an origin hive to a target hive. It holds the dock
 * it uses, both hive astro ids, a stage coded by the IN_ constants, and a direction, speed and
 * param0 for the flight. Three per-star int arrays, sortedStarIndices, starValues and
 * starBlankOrbitCount, sit beside them for GenerateSortedStarIndices and the dispatch code.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFTinderComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int builderId;

	public int dockIndex;

	public DFDock dock;

	public int originHiveAstroId;

	public int targetHiveAstroId;

	public int direction;

	public int stage;

	public float uSpeed;

	public float param0;

	/// <summary>
	/// Stage codes run from -2 to 2: negative in the origin dock or hive, 0 in space, and positive
	/// in the target hive or dock.
	/// </summary>
	public const int IN_ORIGIN_DOCK = -2;

	public const int IN_ORIGIN_HIVE = -1;

	public const int IN_SPACE = 0;

	public const int IN_TARGET_HIVE = 1;

	public const int IN_TARGET_DOCK = 2;

	/// <summary>
	/// 1/60 of a second, one logic tick.
	/// </summary>
	public const double TICK_DELTA_TIME = 0.016666666666666666;

	public int[] sortedStarIndices;

	public int[] starValues;

	public int[] starBlankOrbitCount;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDockIndex(EnemyDFHiveSystem _hive, int _dockIndex)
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
	public void DispatchFromHive(SpaceSector _sector, int _targetHiveAstroId)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareDispatchLogic(EnemyDFHiveSystem hive)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void TinderSailLogic(SpaceSector sector, AstroData[] galaxyAstros, AstroData[] astros, ref EnemyData enemyData, ref AnimData animData)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GenerateSortedStarIndices(SpaceSector sector)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void lpos2upos_out(ref VectorLF3 _upos, ref Quaternion _urot, ref Vector3 _lpos, out VectorLF3 _result)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugGUI()
	{
		throw null;
	}
}
