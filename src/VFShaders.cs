using UnityEngine;

// Shader values the scenes pass to their materials: the camera distance scale's inverse.
public static class VFShaders
{
	public static Matrix4x4 invCameraDistScale = Matrix4x4.identity;
}
