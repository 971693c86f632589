public struct GameTime
{
	public long tick;

	public float realtimeSinceStartup;

	public static implicit operator long(GameTime time)
	{
		return time.tick;
	}
}
