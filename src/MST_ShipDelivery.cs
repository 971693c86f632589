/*
 * Milestone determinator that holds source and destination planet ids, an item id and an unlock
 * flag. Its OnShipDelivery takes the same arguments, in the same order, as the onShipDelivery
 * event of MilestoneLogic. It also has event registration hooks and a tick hook, and its OnInit
 * returns false.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MST_ShipDelivery : MilestoneDeterminator
{
	/// <summary>
	/// A Mutex field held alongside the flag; the shown methods do not use it.
	/// </summary>
	public Mutex milestoneMutex25;

	public int srcPlanetId;

	public int dstPlanetId;

	public int itemId;

	public bool unlockFlag;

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
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRegEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnUnregEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnShipDelivery(int srcPlanet, StationComponent srcStation, int dstPlanet, StationComponent dstStation, int item, int count)
	{
	}
}
