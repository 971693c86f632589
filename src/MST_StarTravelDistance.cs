/*
 * Milestone determinator that holds a double distance and a start star id set to -1 by default,
 * with a tick hook; its OnInit returns false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_StarTravelDistance : MilestoneDeterminator
{
	public double distance;

	public int startStarId = -1;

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
