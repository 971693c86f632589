using System.Collections.Generic;

/*
 * Controller of the game's threads: one grid per thread (0 the main thread, then the workers), each
 * with the task that runs on it.
 */
public class GameThreadController
{
	public GameThreadGrid[] grids;

	public class ThreadDesc
	{
		public SysThreadType sysThreadType;
	}

	// The spans (frame blocks) a thread's work took in the frames the profiler keeps.
	public class EpisodeTimeline
	{
		public class FrameBlocks
		{
			public List<long> starts = new List<long>();

			public List<long> ends = new List<long>();

			public bool empty
			{
				get
				{
					return this.starts.Count == 0;
				}
			}
		}

		public FrameBlocks frameBlocks = new FrameBlocks();
	}

	public ThreadDesc threadDesc = new ThreadDesc();

	public EpisodeTimeline episodeTimeline = new EpisodeTimeline();

	public ThreadAffinityMask affinity = ThreadAffinityMask.Full(0, 64);

	public void EditorOnly_GetProcessorGroupAffinity(out int processorGroup, out ulong mask)
	{
		processorGroup = this.affinity.group;
		mask = this.affinity.mask;
	}
}
