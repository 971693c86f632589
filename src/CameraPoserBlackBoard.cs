using UnityEngine;

public class CameraPoserBlackBoard
{
	// A distance along a direction: as a number it is its length, as a vector the offset itself.
	public struct Distance
	{
		public Vector3 offset;

		public Distance(Vector3 offset)
		{
			this.offset = offset;
		}

		public static implicit operator Vector3(Distance d)
		{
			return d.offset;
		}

		public static explicit operator float(Distance d)
		{
			return d.offset.magnitude;
		}
	}

	// What a poser notes for the posers after it: an offset held back from the target, a local offset,
	// a turn, a scale, and the trigger zone the pose is in.
	public Vector3 translation = Vector3.zero;

	public Vector3 localOffset = Vector3.zero;

	public Quaternion rotation = Quaternion.identity;

	public float scale = 1f;

	public int triggerZone;
}
