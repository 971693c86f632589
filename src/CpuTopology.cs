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
