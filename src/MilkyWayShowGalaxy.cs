/// <summary>
/// A value type that carries a single star count.
/// </summary>
public struct MilkyWayShowGalaxy
{
	public int starCount;
}
