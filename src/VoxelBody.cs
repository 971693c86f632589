// A bone's data that is a voxel body.
public class VoxelBody : MechaBoneData
{
}
