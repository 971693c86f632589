/// <summary>
/// An empty class: a voxel material with no members.
/// </summary>
public class VoxelMaterial {}
