namespace CommonAPI.Systems
{
	// How a curve is extended before its first key.
	public enum Extend
	{
		// Along the line of its first two keys.
		Ratio
	}
}
