/// <summary>
/// The construction the game's factories go through: how far the belt system has come into work.
/// </summary>
public class ConstructionSystem
{
	public int beltSystemWorkingCount;
}
