namespace PRocess
{
	// The renderers' trace log: each line goes to the console log.
	public static class Loader
	{
		public static void Log(string message)
		{
			UnityEngine.Debug.Log(message);
		}
	}
}
