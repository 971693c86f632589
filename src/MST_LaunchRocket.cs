/*
 * Milestone determinator that holds a check flag, a delay counter with a delayMax of 300, and
 * layer, node and planet ids; its OnInit returns false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_LaunchRocket : MilestoneDeterminator
{
	public bool checkFlag;

	public int delay;

	public int delayMax = 300;

	public int nodeLayerId;

	public int nodeId;

	public int planetId;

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
