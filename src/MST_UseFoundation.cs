using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Milestone determinator with an OnBuild handler whose parameters match the onBuild event of
/// MilestoneLogic, plus registration hooks; its OnInit returns false.
/// </summary>
public class MST_UseFoundation : MilestoneDeterminator
{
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
	public override void OnRegEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBuild(int planetId, int itemId, int entityId)
	{
	}
}
