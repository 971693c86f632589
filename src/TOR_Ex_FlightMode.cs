/*
 * Tutorial determinator that holds a float time and an int pop count, with a per-tick hook.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TOR_Ex_FlightMode : TutorialDeterminator
{
	public float lowResearchSpeedTime;

	public int lowResearchSpeedPops;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long gameTick)
	{
	}
}
