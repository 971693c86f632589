/// <summary>
/// Ranks aggression by spaced values, from Dummy at 0 up to Rampage at 40.
/// </summary>
public enum EAggressiveLevel
{
	Dummy,
	Passive = 10,
	Torpid = 15,
	Normal = 20,
	Sharp = 30,
	Rampage = 40
}
