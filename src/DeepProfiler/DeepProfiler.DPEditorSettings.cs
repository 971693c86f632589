public partial class DeepProfiler
{
	public class DPEditorSettings
	{
		// The number of frames the window averages its time costs over.
		public long currentAverageWindow = 64L;
	}
}
