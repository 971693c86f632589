/*
 * Milestone determinator that unlocks its milestone on any blueprint use reported by
 * MilestoneLogic, once it is inited. OnInit sets it up only while the milestone is still locked,
 * and the handler is attached and detached by the event hooks.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_UseBlueprint : MilestoneDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		return !this.gameData.milestoneSystem.MilestoneUnlocked(base.protoId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnFree()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		// Must be removed in OnUnregEvent, or the handler stays in MilestoneLogic's delegate list.
		this.gameLogic.milestoneLogic.onUseBlueprint += this.OnUseBlueprint;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		this.gameLogic.milestoneLogic.onUseBlueprint -= this.OnUseBlueprint;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnUseBlueprint(BlueprintData blueprintData)
	{
		// The blueprint data is not inspected; any use that is reported counts.
		if (base.inited)
		{
			this.gameData.milestoneSystem.UnlockMilestone(base.protoId, this.gameData.gameTick);
		}
	}
}
