/// <summary>
/// A mecha block whose GetFilter gives null for every index.
/// </summary>
public class SymmetricalBlock : MechaBlock
{
	public VoxelFilter GetFilter(int index)
	{
		return null;
	}
}
