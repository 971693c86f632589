using UnityEngine;

// Puts a transform on a camera: it hangs at the camera's place and turns with it, and so follows it each frame.
public class LocalCameraController
{
	public static void SetCameraTrans(Transform trans, Transform camera)
	{
		trans.SetParent(camera, false);
		trans.localPosition = Vector3.zero;
		trans.localRotation = Quaternion.identity;
	}
}
