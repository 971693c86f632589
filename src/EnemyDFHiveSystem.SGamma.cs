using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFSGammaComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int builderId;

	// The energy a collector takes in each tick.
	public const int kEnergyPerTick = 12000;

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
		this = default(DFSGammaComponent);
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
	public void LogicTick(EnemyBuilderComponent[] builderPool)
	{
		// The collector takes in the star's light: energy into its builder, up to what it holds.
		ref EnemyBuilderComponent builder = ref builderPool[this.builderId];
		builder.energy = System.Math.Min(builder.energy + DFSGammaComponent.kEnergyPerTick, builder.energyMax);
	}
}
