/*
 * Milestone determinator that holds a vein id and a journal parameter type, with a per-tick hook;
 * its OnInit returns false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_MiningVein : MilestoneDeterminator
{
	public int veinId;

	public int journalParamType;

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
	public override void OnGameTick(long gameTick)
	{
	}
}
