using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_ItemFirstProduction : MilestoneDeterminator
{
	public int itemId = 1502;

	public int journalParamType = 1;

	public long tickCache = -1L;

	public int[] itemBeginProductRegisters;

	public int[] itemEndProductRegisters;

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
	public void OnMechaForgeTaskComplete(int recipeId, int[] items, int[] itemCounts, int[] products, int[] productCounts)
	{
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
