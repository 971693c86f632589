using UnityEngine;

// The manager of the scene's view cameras: the one made (none in this build) and its environment camera, where the
// listener hangs when there is one.
public class VFCameraManager : MonoBehaviour
{
	public static VFCameraManager instance;

	public Camera envCamera;
}
