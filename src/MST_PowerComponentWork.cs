/*
 * Milestone determinator that holds an item id and a journal parameter type, with a tick hook and
 * a DoUnlock call that takes a tick; its OnInit returns false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_PowerComponentWork : MilestoneDeterminator
{
	public int itemId;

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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoUnlock(long gameTick)
	{
	}
}
