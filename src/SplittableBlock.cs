/// <summary>
/// A mecha block that returns no voxel filter for any index.
/// </summary>
public class SplittableBlock : MechaBlock
{
	public VoxelFilter GetFilter(int index)
	{
		return null;
	}
}
