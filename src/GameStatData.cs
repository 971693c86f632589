using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine.Profiling;

public class GameStatData
{
	public GameData gameData;

	public ProductionStatistics production;

	public KillStatistics kill;

	public TrafficStatistics traffic;

	public CustomCharts charts;

	public int techHashedThisFrame;

	public int[] techHashedHistory;

	public int techHashedRecorded;

	public const int kTechHashedHistoryLen = 300;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RecordTechHashed()
	{
		throw null;
	}

	public int techHashedFor10Frames
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetForNewGame()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick(long time)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick_Parallel(long time, int threadOrdinal, int threadCount)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTickStats(long time)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTickStats_Parallel(long time, int threadOrdinal, int threadCount)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTickCharts(long time)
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
}
