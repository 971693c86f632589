/*
 * Milestone determinator that unlocks its milestone when something built uses a target item id
 * taken from its first parameter. It follows the OnBuild events of MilestoneLogic between
 * OnRegEvent and OnUnregEvent.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_OnBuild : MilestoneDeterminator
{
	public int tarItemId;

	public int journalParamType;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		// Without a parameter the target is 0, so only a build reported with item id 0 would
		// match.
		this.tarItemId = (this.parameters.Length > 0) ? (int)this.parameters[0] : 0;
		return !this.gameData.milestoneSystem.MilestoneUnlocked(base.protoId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnFree()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		this.gameLogic.milestoneLogic.onBuild += this.OnBuild;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		this.gameLogic.milestoneLogic.onBuild -= this.OnBuild;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBuild(int planetId, int itemId, int entityId)
	{
		// Planet and entity ids are ignored; for example, a build with itemId 2101 unlocks only
		// when tarItemId is also 2101.
		if (base.inited && itemId == this.tarItemId)
		{
			this.gameData.milestoneSystem.UnlockMilestone(base.protoId, this.gameData.gameTick);
		}
	}
}
