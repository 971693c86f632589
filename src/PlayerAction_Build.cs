using UnityEngine;

public class PlayerAction_Build
{
	public float yaw;

	// Turns the build by the angle (degrees) about its up axis, and the preview with it.
	public void RotateBuild(Transform preview, int angle)
	{
		this.yaw = Mathf.Repeat(this.yaw + (float)angle, 360f);
		if (preview != null)
		{
			preview.Rotate(Vector3.up, (float)angle, Space.Self);
		}
	}
}
