// A belt of a factory's cargo traffic.
public struct BeltComponent
{
	// The id of the path the belt belongs to.
	public int segPathId;

	// Its id, its entity, its speed, and the belt it carries its cargo on to (0: none).
	public int id;

	public int entityId;

	public int speed;

	public int outputId;
}
