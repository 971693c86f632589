using UnityEngine;

// Rotations of the ejector window in double vectors.
public static class Asm
{
	// The rotation that looks along forward with up as its up.
	public static Quaternion LookRotation(VectorLF3 forward, Vector3 up)
	{
		return Quaternion.LookRotation((Vector3)forward, up);
	}
}
