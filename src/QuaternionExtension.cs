using UnityEngine;

public static class QuaternionExtension
{
	extension(Quaternion rotation)
	{
		// The directions the rotation turns forward and up into.
		public Vector3 forward
		{
			get
			{
				return rotation * Vector3.forward;
			}
		}

		public Vector3 up
		{
			get
			{
				return rotation * Vector3.up;
			}
		}

		// The direction the rotation turns forward into, as an out value.
		public void Forward(out Vector3 forward)
		{
			forward = rotation * Vector3.forward;
		}
	}
}
