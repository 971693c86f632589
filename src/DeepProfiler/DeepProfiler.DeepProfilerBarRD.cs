/*
 * Nests a plain, non-serialized struct in DeepProfiler for one timed record: unsigned ids, thread,
 * level, parent, type and two detail words, with float start and end times.
 */
using UnityEngine;

public partial class DeepProfiler
{
	public struct DeepProfilerBarRD
	{
		public uint id;
		public uint thread;
		public uint level;
		public uint parentId;
		public uint type;
		public uint detailHigh;
		public uint detailLow;
		public float start;
		public float end;
	}
}
