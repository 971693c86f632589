namespace CommonAPI.Systems
{
	// How a curve is extended before its first key.
	public static class Extend
	{
		public enum Direction
		{
			// Along the line of its first two keys.
			Ratio,
			// Holding the value of its first key.
			Value
		}

		public const Extend.Direction Ratio = Extend.Direction.Ratio;
	}
}
