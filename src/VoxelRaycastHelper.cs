/// <summary>
/// Raycast mask constant: -1 sets all 32 bits, so every layer is included.
/// </summary>
public static class VoxelRaycastHelper
{
	public const int kEverythingRayCastMask = -1;
}
