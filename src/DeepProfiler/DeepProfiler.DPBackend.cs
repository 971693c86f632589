public partial class DeepProfiler
{
	// The threads the profiler samples: their controllers, the thread manager, and the order (ordinal ->
	// controller index) the bars show them in.
	public class DPBackend
	{
		public int[] ordinalMappingTable = new int[DeepProfiler.kMaxThreadOrdinals];

		public int _thread_index_of_main = -1;

		public ThreadManager threadManager = new ThreadManager();

		public GameThreadController[] gameThreadControllerCollection = new GameThreadController[0];
	}
}
