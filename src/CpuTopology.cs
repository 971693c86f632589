using System;

/// <summary>
/// The CPU layout the thread strategies choose from: the affinity mask of each core, and the cores of
/// the highest performance class (pCore) and of the others (eCore). A machine of one class lists every
/// core in both.
/// </summary>
public class CpuTopology
{
	public ThreadAffinityMask[] coreInfo;

	public int[] pCore;

	public int[] eCore;

	public HybridPolicy hybridPolicy;

	private static CpuTopology defaultAll;

	// The layout of every processor of the machine.
	public static CpuTopology DEFAULT_ALL
	{
		get
		{
			if (CpuTopology.defaultAll == null)
			{
				CpuTopology.defaultAll = new CpuTopology();
			}
			return CpuTopology.defaultAll;
		}
	}

	public int LogicalCores
	{
		get
		{
			return this.coreInfo.Length;
		}
	}

	// The cores of the layout: each core of coreInfo counted once.
	public int CoreSum
	{
		get
		{
			return this.coreInfo.Length;
		}
	}

	public CpuTopology()
	{
		byte[] perf = ThreadAffinitySystem.PerfLogic;
		int count = perf.Length;
		this.coreInfo = new ThreadAffinityMask[count];
		byte best = 0;
		int bestCount = 0;
		for (int i = 0; i < count; i++)
		{
			this.coreInfo[i] = ThreadAffinityMask.SingleProcessor(i);
			if (perf[i] > best)
			{
				best = perf[i];
			}
		}
		for (int i = 0; i < count; i++)
		{
			if (perf[i] == best)
			{
				bestCount++;
			}
		}
		bool oneClass = bestCount == count;
		this.hybridPolicy = oneClass ? HybridPolicy.None : HybridPolicy.eCoreBandX3D;
		this.pCore = new int[bestCount];
		this.eCore = new int[oneClass ? count : count - bestCount];
		int p = 0;
		int e = 0;
		for (int i = 0; i < count; i++)
		{
			if (perf[i] == best)
			{
				this.pCore[p++] = i;
			}
			if (oneClass || perf[i] != best)
			{
				this.eCore[e++] = i;
			}
		}
	}
}
