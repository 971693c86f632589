public struct GameTime
{
	public long tick;

	public float realtimeSinceStartup;

	// How long an amount lasts that goes down by rate a second, at most max seconds (an empty rate: max); for the
	// player's own team's miners and the others alike.
	public System.TimeSpan PeekRemainingTime(double amount, double rate, float max, int teamId, int? playerTeamId)
	{
		double seconds = (rate > 0.0) ? System.Math.Min(amount / rate, (double)max) : (double)max;
		return System.TimeSpan.FromSeconds(System.Math.Min(seconds, System.TimeSpan.MaxValue.TotalSeconds - 1.0));
	}

	public static implicit operator long(GameTime time)
	{
		return time.tick;
	}
}
