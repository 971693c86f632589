/// <summary>
/// Idle and positive values name normal states; the negative values name Lack and Full.
/// </summary>
public enum EWorkState
{
	Idle = 0,
	Running = 1,
	Outputing = 2,
	Lack = -1,
	Full = -2
}
