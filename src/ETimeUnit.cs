// The time unit over which a chart reads its statistic; Last counts the units.
public enum ETimeUnit
{
	Second,
	Minute,
	HalfHour,
	Hour,
	Last
}
