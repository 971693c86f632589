/*
 * Milestone determinator that holds a target item id, a long count threshold of 50000 and a
 * journal parameter type; OnInit returns false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_ItemProduction : MilestoneDeterminator
{
	public int item = 1402;

	public long count = 50000L;

	public int journalParamType = 1;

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
