using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFSReplicatorComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int builderId;

	public int productId;

	public int productFormId;

	public int productSpMatter;

	public int productSpEnergy;

	public int productSpMax;

	public int turboSpeed;

	public int unitSupply;

	public Vector3 productInitialPos;

	public Quaternion productInitialRot;

	public Vector3 productInitialVel;

	public int productInitialTick;

	public int productSp;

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
	public void LogicTick(EnemyDFHiveSystem hive, EnemyBuilderComponent[] builderPool, EAggressiveLevel agglv, float turboRatio, bool isLocal)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugGUI()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int ProductToForm(int _protoId)
	{
		throw null;
	}
}
