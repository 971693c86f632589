/*
 * Milestone determinator that holds a single int count and has a per-tick hook; its OnInit returns
 * false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_TankStorageCount : MilestoneDeterminator
{
	public int count;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long time)
	{
	}
}
