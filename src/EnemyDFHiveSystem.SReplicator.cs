/*
 * Builds hive units one at a time from its builder's stock. Each paid tick of LogicTick spends
 * productSpMatter and productSpEnergy and advances productSp. At productSpMax it hands productId
 * and productInitialPos to the hive's AddUnit and uses up one unit of unitSupply. Reset returns
 * every field to its default.
 */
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
		this = default(DFSReplicatorComponent);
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
		// While the hive may still send units, the replicator works on the next one with matter and energy
		// of its builder (turbo works faster); a finished unit leaves at the replicator's mouth.
		if (this.unitSupply <= 0 || agglv == EAggressiveLevel.Dummy)
		{
			return;
		}
		ref EnemyBuilderComponent builder = ref builderPool[this.builderId];
		// Short on either resource, nothing is spent and productSp stays where it is.
		if (builder.matter < this.productSpMatter || builder.energy < this.productSpEnergy)
		{
			return;
		}
		builder.matter -= this.productSpMatter;
		builder.energy -= this.productSpEnergy;
		// Any positive turboRatio counts turboSpeed steps instead of one, whatever its size. For
		// example, with productSpMax 120 and turboSpeed 4, a unit takes 30 paid ticks instead of
		// 120.
		this.productSp += (turboRatio > 0f) ? this.turboSpeed : 1;
		if (this.productSp >= this.productSpMax)
		{
			// Steps past productSpMax are dropped rather than carried into the next unit.
			this.productSp = 0;
			this.unitSupply--;
			hive.AddUnit(this.productId, this.productInitialPos);
		}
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
