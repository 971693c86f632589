/// <summary>
/// Miner kinds, with None as 0 and Oil as 3.
/// </summary>
public enum EMinerType
{
	None,
	Water,
	Vein,
	Oil
}
