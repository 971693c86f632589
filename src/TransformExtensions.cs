using UnityEngine;

/// <summary>
/// A transform's place in the world: its pose (position and rotation) and its position.
/// </summary>
public static class TransformExtensions
{
	public static Pose GetPose(this Transform transform)
	{
		return new Pose(transform.position, transform.rotation);
	}

	public static Vector3 GetWorldPosition(this Transform transform)
	{
		return transform.position;
	}
}
