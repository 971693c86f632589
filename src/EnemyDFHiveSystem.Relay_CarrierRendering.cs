/*
 * Rendering record for one carrier in a relay's carrierRenderers: its pose and animation values,
 * with calls to blank the record or set the pose.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFCarrierRenderingData
{
	public Vector3 pos;

	public Quaternion rot;

	public Vector4 anim;

	/// <summary>
	/// Byte size of one record: Vector3 12 + Quaternion 16 + Vector4 16 = 44.
	/// </summary>
	public const int dataLen = 44;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPose(ref VectorLF3 upos, ref Quaternion urot, ref VectorLF3 rpos, ref Quaternion rrot)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void QInvRotateLF_ref(ref Quaternion q, ref VectorLF3 upos, ref VectorLF3 rpos, ref Vector3 result)
	{
		throw null;
	}
}
