using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFSConnectorComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int builderId;

	public float size;

	public float length;

	public int matterSpeed;

	public int builderAId;

	public int builderBId;

	public byte workingStatus;

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		throw null;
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
	public void LogicTick(EnemyDFHiveSystem hive, GrowthPattern_DFSpace.Builder[] pbuilders, EnemyBuilderComponent[] builderPool, byte[] antBuffer)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugGUI(EnemyDFHiveSystem hive)
	{
		throw null;
	}
}
