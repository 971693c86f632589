using System.Runtime.CompilerServices;
using UnityEngine;

public class SmoothFollowPoser : CameraPoser
{
	public Transform follow;

	public bool followPosition;
	public bool followRotation;

	public float smoothTime = 0.1f;

	public float overshot = 0f;

	public float rotationDamping = 20f;

	public Vector3 smooth_vel;

	public Vector3 last_tar_diff;

	[MethodImpl(MethodImplOptions.NoInlining)]
    public override void Calculate()
	{
		Vector3 initialPosition = pose.position;
		Quaternion initialRotation = Quaternion.Slerp(pose.rotation, follow.rotation, 5.0f * Time.deltaTime);

		if (followPosition)
		{
			Vector3 tar_diff = follow.position - pose.position;

			// Velocity is a combination of target tracking velocity
			// and an acceleration that counteracts the difference
			Vector3 tar_acc;
			float speed = 5f * Time.deltaTime;

			tar_acc = speed * tar_diff;
			tar_acc += (speed * (tar_diff - last_tar_diff)) * overshot;

			smooth_vel += tar_acc;

			Vector3 delta = smooth_vel * smoothTime;

			initialPosition += delta;

			last_tar_diff = tar_diff;
		}
		if (followRotation)
		{
			// Get the rotation between the agent's current head direction
			// and the target direction

			// Then we slerp halfway through this rotation to get the 
			// visually appealing lean
			Quaternion delta_rot = Quaternion.Lerp(Quaternion.identity,
						Quaternion.FromToRotation(pose.rotation * Vector3.forward, smooth_vel),
						0.5f);

			initialRotation = Quaternion.Lerp(follow.rotation,
				delta_rot * follow.rotation,
				rotationDamping / overshot);
		}

		VectorLF3 camOffset = pose.rotation * ((VectorLF3)(initialPosition - GameCamera.main.transform.position)).normalized * 10.0;
		blackBoard.scale = Mathf.Min(1.0f, GameCamera.main.farClipPlane / 2000.0f / (float)camOffset.magnitude);
		if (float.IsNaN(blackBoard.scale) || blackBoard.scale < 0.01)
		{
			blackBoard.scale = 1.0f;
		}

		pose.position = initialPosition;
		pose.rotation = initialRotation;
	}
}
