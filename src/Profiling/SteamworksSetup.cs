namespace Profiling
{
	public static class SteamworksSetup
	{
		// The platform SDK's turn to deliver its callbacks; its stand-in has none waiting.
		public static void RunCallbacks()
		{
		}
	}
}
