public partial class DeepProfiler
{
	// What the profiler window shows of the logic ticks: the counters of the previous and the current
	// tick, and how many ticks each thread ordinal still waits before its bars are shown again.
	public class DPFrontend
	{
		public int[] awaitPenalize = new int[DeepProfiler.kMaxThreadOrdinals];

		public long prevTickEnd;

		public long currentTickStart;

		public long currentTickEnd;

		public void Tick(int penalty, int ordinal)
		{
			long counter = DeepProfiler.GetCounter();
			this.prevTickEnd = this.currentTickEnd;
			this.currentTickStart = counter;
			this.currentTickEnd = counter;
			this.awaitPenalize[ordinal & (this.awaitPenalize.Length - 1)] = penalty;
		}
	}
}
