/// <summary>
/// Signal kinds, where None and Signal share 0 and Vein is 4.
/// </summary>
public enum ESignalType
{
	None = 0,
	Signal = 0,
	Item = 1,
	Recipe = 2,
	Tech = 3,
	Vein = 4
}
