public class VoxelFilter {}
