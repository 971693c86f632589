// A belt of a factory's cargo traffic.
public struct BeltComponent
{
	// The id of the path the belt belongs to.
	public int segPathId;
}
