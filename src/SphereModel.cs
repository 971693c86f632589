using UnityEngine;

// The sphere as the brushes search it: the radius of the layer being built on.
public static class SphereModel
{
	public static float layerRadius;

	public struct BuildNodeSearchResult
	{
		public int mode;
		public Vector3 pos;
	}
}
