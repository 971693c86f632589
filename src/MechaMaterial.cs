using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class MechaMaterial : BinaryData
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetProto(int _protoId)
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Import(BinaryReader r)
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Export(BinaryWriter w)
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public MechaMaterial()
	{
		throw null;
	}

	public int protoId;

	public Color32[] colors;

	public int itemId;

	public Material material;
}
