/*
 * Links builder A and builder B as a pool element. LogicTick writes into both builders through
 * refs into builderPool. It records the outcome in workingStatus and in antBuffer at the
 * connector's own id. Reset returns every field to its default.
 */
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
		this = default(DFSConnectorComponent);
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
		// Matter and energy run from the richer end to the poorer one (half the difference), at most
		// matterSpeed of matter a tick and a hundred times that of energy, and no more than the taker holds.
		this.workingStatus = 0;
		// A connector whose two ends are the same builder does nothing and stays at status 0.
		if (this.builderBId == this.builderAId)
		{
			return;
		}
		ref EnemyBuilderComponent a = ref builderPool[this.builderAId];
		ref EnemyBuilderComponent b = ref builderPool[this.builderBId];
		// A positive value means A gives to B; long math keeps the difference from overflowing
		// int. For example, with A at 1000, B at 200 and matterSpeed 300, half the gap is 400,
		// capped to 300.
		long matter = System.Math.Clamp(((long)a.matter - b.matter) / 2, -this.matterSpeed, this.matterSpeed);
		// The negative bound limits a flow from B by A's free room, and the positive bound limits
		// a flow from A by B's free room. If B had room for only 250, the 300 above becomes 250.
		matter = System.Math.Clamp(matter, (long)a.matter - a.matterMax, (long)b.matterMax - b.matter);
		// The energy cap is matterSpeed × 100, so a matterSpeed of 300 allows 30000 per tick.
		long energy = System.Math.Clamp(((long)a.energy - b.energy) / 2, -this.matterSpeed * 100L, this.matterSpeed * 100L);
		energy = System.Math.Clamp(energy, (long)a.energy - a.energyMax, (long)b.energyMax - b.energy);
		a.matter -= (int)matter;
		b.matter += (int)matter;
		a.energy -= (int)energy;
		b.energy += (int)energy;
		// 1 when either amount moved. 0 when the two sides were already level or had no room.
		this.workingStatus = (byte)((matter != 0 || energy != 0) ? 1 : 0);
		antBuffer[this.id] = this.workingStatus;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugGUI(EnemyDFHiveSystem hive)
	{
		throw null;
	}
}
