/*
 * Per-carrier state that a relay keeps in carrierDatas: stage, direction, matter and energy loads,
 * universe pose, speed and hp, with binary save and load.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFCarrierData
{
	public int stage;

	public int direction;

	public int matter;

	public int energy;

	public VectorLF3 upos;

	public Quaternion urot;

	public float speed;

	public bool nearStart;

	public float param0;

	public float param1;

	public int hp;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		throw null;
	}
}
