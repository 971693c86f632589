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

		// The turn as a rotation matrix.
		public Matrix4x4 ToMatrix4x4()
		{
			return Matrix4x4.Rotate(rotation);
		}

		// The turn with another applied before it from the left: other * rotation.
		public Quaternion PREMUL(Quaternion other)
		{
			return other * rotation;
		}
	}
}
