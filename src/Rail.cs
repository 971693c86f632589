using UnityEngine;

/// <summary>
/// The rail of an ejector: its up direction, its yaw (the rotation that turns it towards the orbit) and how
/// far it has turned (alpha, 0 to 1).
/// </summary>
public class Rail
{
	public Vector3 v1 = Vector3.up;

	public Rail.Yaw yaw;

	public float alpha;

	public struct Yaw
	{
		public Quaternion v1;
	}
}
