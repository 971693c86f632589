/*
 * Save record for a smoke effect: type, creation time, astro id, position and velocity. Export and
 * Import share one field order, and Reset marks the record empty by zeroing only type, leaving the
 * other fields as they were.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct SmokeData
{
	public uint type;

	public uint createTime;

	public int astroId;

	public Vector3 pos;

	public Vector3 vel;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(type);
		w.Write(createTime);
		w.Write(astroId);
		w.Write(pos.x);
		w.Write(pos.y);
		w.Write(pos.z);
		w.Write(vel.x);
		w.Write(vel.y);
		w.Write(vel.z);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		type = r.ReadUInt32();
		createTime = r.ReadUInt32();
		astroId = r.ReadInt32();
		pos.x = r.ReadSingle();
		pos.y = r.ReadSingle();
		pos.z = r.ReadSingle();
		vel.x = r.ReadSingle();
		vel.y = r.ReadSingle();
		vel.z = r.ReadSingle();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		type = 0u;
	}
}
