/// <summary>
/// A plain holder of a single integer id.
/// </summary>
public class PartArmor
{
	public int id;
}
