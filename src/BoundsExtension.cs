using UnityEngine;

public static class BoundsExtension
{
	// The cube about the same centre whose side is the bounds' largest side, grown by the amount and by the ratio of that side.
	public static Bounds ExpandCube(this Bounds bounds, float amount, float ratio)
	{
		Vector3 size = bounds.size;
		float side = Mathf.Max(size.x, Mathf.Max(size.y, size.z));
		side = Mathf.Max(0f, side + amount + side * ratio);
		return new Bounds(bounds.center, new Vector3(side, side, side));
	}

	extension(Bounds bounds)
	{
		// The radius of the sphere about the centre that holds the bounds.
		public float radius => bounds.extents.magnitude;
	}
}
