public static class VoxelRaycastHelper {}
