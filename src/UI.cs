public static class UI
{
	// The states of the Dyson sphere that a generator's projection can follow; 0 is none of them.
	public class DysonSphereInfo
	{
		public static readonly DysonSphereInfo Instance = new DysonSphereInfo();

		public int finalization = 1;

		public int launchMode = 2;

		public int dismantlingMode = 3;

		public int annihilation = 4;
	}
}
