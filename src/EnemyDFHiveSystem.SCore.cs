/*
 * Tracks a hive core's progress toward new relays and tinders. In LogicTick, every tick on which
 * the core's builder holds at least buildRelaySpMatter and buildRelaySpEnergy pays both amounts
 * and adds one step to buildRelaySp. Reaching buildRelaySpMax resets the steps, counts a relay in
 * buildRelayCount and calls the hive's AddRelay. Reset returns every field to its default.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct DFSCoreComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int builderId;

	public int coreIndex;

	public int buildRelaySpMatter;

	public int buildRelaySpEnergy;

	public int buildRelaySp;

	public int buildRelaySpMax;

	public int buildRelayCount;

	public int buildTinderSpMatter;

	public int buildTinderSpEnergy;

	public int buildTinderSp;

	public int buildTinderSpMax;

	public int buildTinderCount;

	public int buildTinderTriggerMinTick;

	public int buildTinderTriggerKeyTick;

	public float buildTinderTriggerProbability;

	public int disableAssaultingAlert;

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
		this = default(DFSCoreComponent);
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
	public void LogicTick(EnemyDFHiveSystem hive)
	{
		// The core builds relays from the hive's store, a share of matter and energy each tick.
		ref EnemyBuilderComponent store = ref hive.builders.buffer[this.builderId];
		// A tick short on either resource spends nothing and adds no step, but the progress
		// already made is kept.
		if (store.matter < this.buildRelaySpMatter || store.energy < this.buildRelaySpEnergy)
		{
			return;
		}
		store.matter -= this.buildRelaySpMatter;
		store.energy -= this.buildRelaySpEnergy;
		this.buildRelaySp++;
		// For example, with buildRelaySpMax 600 and buildRelaySpMatter 10, one relay costs 6000
		// matter spread over 600 paid ticks.
		if (this.buildRelaySp >= this.buildRelaySpMax)
		{
			this.buildRelaySp = 0;
			this.buildRelayCount++;
			hive.AddRelay();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void LogicTickVirtual(EnemyDFHiveSystem hive, int coreIndex)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugGUI(EnemyDFHiveSystem hive)
	{
		throw null;
	}
}
