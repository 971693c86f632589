/*
 * Milestone determinator that unlocks its milestone the first time a mecha forge task puts out a
 * target item. OnInit reads the item id from the first parameter and reports whether the milestone
 * is still locked. OnRegEvent and OnUnregEvent attach and detach the forge handler on
 * MilestoneLogic, and the handler unlocks through MilestoneSystem at the current game tick.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_ItemFirstProduction : MilestoneDeterminator
{
	/// <summary>
	/// Default target item id; OnInit replaces it only when at least one parameter is supplied.
	/// </summary>
	public int itemId = 1502;

	public int journalParamType = 1;

	public long tickCache = -1L;

	public int[] itemBeginProductRegisters;

	public int[] itemEndProductRegisters;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		// MilestoneLogic replaces null parameters with an empty array, so this check is enough to
		// keep the default.
		if (this.parameters.Length > 0)
		{
			this.itemId = (int)this.parameters[0];
		}
		// Returns false if the milestone was unlocked earlier, for example after a save is loaded,
		// so an already reached milestone is not set up again.
		return !this.gameData.milestoneSystem.MilestoneUnlocked(base.protoId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnFree()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
		// Must be matched by the removal in OnUnregEvent, or the logic keeps calling into this
		// determinator.
		this.gameLogic.milestoneLogic.onMechaForgeTaskComplete += this.OnMechaForgeTaskComplete;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
		this.gameLogic.milestoneLogic.onMechaForgeTaskComplete -= this.OnMechaForgeTaskComplete;
	}

	// The mecha's forge made the item: the milestone is reached.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMechaForgeTaskComplete(int recipeId, int[] items, int[] itemCounts, int[] products, int[] productCounts)
	{
		// The null check comes first because IndexOf throws on a null array; the item counts at
		// any position, so with products {1101, 1502} and itemId 1502 the index is 1 and the
		// milestone unlocks.
		if (base.inited && products != null && System.Array.IndexOf(products, this.itemId) >= 0)
		{
			// A repeat call is harmless, since UnlockMilestone returns early for an id that is
			// already stored, which keeps the first tick.
			this.gameData.milestoneSystem.UnlockMilestone(base.protoId, this.gameData.gameTick);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnFactoryFrameBegin()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnFactoryFrameEnd()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateItemProductRegisters(ref int[] itemProductRegisters)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetProducedFactoryIdThisFrame()
	{
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnlockMilestone(PlanetFactory factory)
	{
	}
}
