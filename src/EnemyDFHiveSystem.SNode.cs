/*
 * A pool element that only ties an enemy to a builder. It holds its pool id, enemyId and
 * builderId, and Reset zeroes all three. It has no logic tick of its own.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFSNodeComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int builderId;

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.id = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		this = default(DFSNodeComponent);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugGUI()
	{
		throw null;
	}
}
