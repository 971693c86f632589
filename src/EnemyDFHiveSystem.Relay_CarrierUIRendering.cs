/*
 * Carrier record for a relay's carrierUIRenderers, holding stage, distance, upos, rpos and
 * rotation, which its two calls blank or set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFCarrierUIRenderingData
{
	public int stage;

	public float dist;

	public VectorLF3 upos;

	public Vector3 rpos;

	public Quaternion rot;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPose(int _stage, ref VectorLF3 _upos, ref Quaternion _rot)
	{
		throw null;
	}
}
