/*
 * Tutorial determinator with a per-tick hook whose OnInit returns false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TOR_CombatMode : TutorialDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long gameTick)
	{
	}
}
