/*
 * Milestone determinator that holds a check flag, a delay counter with a delayMax of 300, and a
 * float path length, with a tick hook and a path-completed hook; its OnInit returns false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_PlanningBelt : MilestoneDeterminator
{
	public bool checkFlag;

	public int delay;

	public int delayMax = 300;

	public float pathLength;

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
	public void OnPathCompleted()
	{
	}
}
