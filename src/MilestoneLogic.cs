/*
 * Builds one determinator per milestone proto whose class name resolves to a MilestoneDeterminator
 * subtype, and ticks those that are inited. It also relays game events to determinators through
 * five multicast events. Init has to run first, because it stores gameData and then builds the
 * determinators that read it. Free releases the determinators, drops every subscriber and clears
 * gameData. The Notify methods call each event's handlers in the order they subscribed, and do
 * nothing when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class MilestoneLogic
{
	private GameData _gameData;

	/// <summary>
	/// Keyed by milestone proto ID; null before Init and after Free, which GameTick and
	/// FreeDeterminators check for.
	/// </summary>
	public Dictionary<int, MilestoneDeterminator> determinators;

	/// <summary>
	/// Backing list for onBuild; the add and remove accessors below rebuild it with
	/// Delegate.Combine and Delegate.Remove.
	/// </summary>
	private Action<int, int, int> _onBuild;

	private Action<PlanetFactory, StationComponent, StationComponent, int, int> _onDroneDelivery;

	private Action<int, StationComponent, int, StationComponent, int, int> _onShipDelivery;

	private Action<BlueprintData> _onUseBlueprint;

	private Action<int, int[], int[], int[], int[]> _onMechaForgeTaskComplete;

	public GameData gameData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._gameData;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._gameData = value;
		}
	}

	public event Action<int, int, int> onBuild
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			// Combine appends, so adding the same handler twice makes it run twice per
			// notification.
			this._onBuild = (Action<int, int, int>)Delegate.Combine(this._onBuild, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			// Remove drops only the last matching entry; removing a handler that was never added
			// leaves the list unchanged.
			this._onBuild = (Action<int, int, int>)Delegate.Remove(this._onBuild, value);
		}
	}

	public event Action<PlanetFactory, StationComponent, StationComponent, int, int> onDroneDelivery
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this._onDroneDelivery = (Action<PlanetFactory, StationComponent, StationComponent, int, int>)Delegate.Combine(this._onDroneDelivery, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this._onDroneDelivery = (Action<PlanetFactory, StationComponent, StationComponent, int, int>)Delegate.Remove(this._onDroneDelivery, value);
		}
	}

	public event Action<int, StationComponent, int, StationComponent, int, int> onShipDelivery
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this._onShipDelivery = (Action<int, StationComponent, int, StationComponent, int, int>)Delegate.Combine(this._onShipDelivery, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this._onShipDelivery = (Action<int, StationComponent, int, StationComponent, int, int>)Delegate.Remove(this._onShipDelivery, value);
		}
	}

	public event Action<BlueprintData> onUseBlueprint
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this._onUseBlueprint = (Action<BlueprintData>)Delegate.Combine(this._onUseBlueprint, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this._onUseBlueprint = (Action<BlueprintData>)Delegate.Remove(this._onUseBlueprint, value);
		}
	}

	public event Action<int, int[], int[], int[], int[]> onMechaForgeTaskComplete
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this._onMechaForgeTaskComplete = (Action<int, int[], int[], int[], int[]>)Delegate.Combine(this._onMechaForgeTaskComplete, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this._onMechaForgeTaskComplete = (Action<int, int[], int[], int[], int[]>)Delegate.Remove(this._onMechaForgeTaskComplete, value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		// Must come before InitDeterminators, which passes this.gameData to each determinator's
		// Init.
		this.gameData = _gameData;
		this.InitDeterminators();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		// Determinators are freed first, while gameData is still set; then the delegate fields are
		// nulled, so any handler still attached is dropped.
		this.FreeDeterminators();
		this._onBuild = null;
		this._onDroneDelivery = null;
		this._onShipDelivery = null;
		this._onUseBlueprint = null;
		this._onMechaForgeTaskComplete = null;
		this.gameData = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
		// Lets GameTick be called before Init or after Free without throwing.
		if (this.determinators == null)
		{
			return;
		}
		foreach (MilestoneDeterminator determinator in this.determinators.Values)
		{
			// Determinators that are not inited are skipped, for example milestone determinators
			// whose OnInit found the milestone already unlocked.
			if (determinator.inited)
			{
				determinator.GameTick(time);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitDeterminators()
	{
		// A new dictionary is made on each call, so determinators come only from the current proto
		// table.
		this.determinators = new Dictionary<int, MilestoneDeterminator>();
		// A determinator for each milestone of the set, of the class its proto names.
		MilestoneProto[] protos = LDB.milestones.dataArray;
		for (int i = 0; i < protos.Length; i++)
		{
			// The name is resolved only in the assembly that defines MilestoneDeterminator; a null
			// name becomes the empty string, which GetType resolves to null.
			Type type = typeof(MilestoneDeterminator).Assembly.GetType(protos[i].DeterminatorName ?? string.Empty);
			// Unknown names and types that are not determinators are skipped and get no entry, so
			// the dictionary can hold fewer entries than there are protos.
			if (type == null || !typeof(MilestoneDeterminator).IsAssignableFrom(type))
			{
				continue;
			}
			MilestoneDeterminator determinator = (MilestoneDeterminator)Activator.CreateInstance(type);
			// The entry is stored before Init runs; a later proto with the same ID replaces the
			// earlier entry.
			this.determinators[protos[i].ID] = determinator;
			// Null parameters become an empty array, so determinators can test parameters.Length
			// without a null check.
			determinator.Init(this.gameData, protos[i].ID, protos[i].DeterminatorParams ?? new long[0]);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FreeDeterminators()
	{
		if (this.determinators == null)
		{
			return;
		}
		foreach (MilestoneDeterminator determinator in this.determinators.Values)
		{
			determinator.Free();
		}
		// Clear and then null, so later calls see no determinators and skip their work.
		this.determinators.Clear();
		this.determinators = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnBuild(int planetId, int itemId, int entityId)
	{
		// The guard keeps the call from throwing when there are no subscribers; each handler runs
		// in subscription order on the calling thread.
		if (this._onBuild != null)
		{
			this._onBuild(planetId, itemId, entityId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnDroneDelivery(PlanetFactory factory, StationComponent srcStation, StationComponent dstStation, int item, int count)
	{
		if (this._onDroneDelivery != null)
		{
			this._onDroneDelivery(factory, srcStation, dstStation, item, count);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnShipDelivery(int srcPlanet, StationComponent srcStation, int dstPlanet, StationComponent dstStation, int item, int count)
	{
		if (this._onShipDelivery != null)
		{
			// Argument order matches MST_ShipDelivery.OnShipDelivery: source planet, source
			// station, destination planet, destination station, item, count.
			this._onShipDelivery(srcPlanet, srcStation, dstPlanet, dstStation, item, count);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnUseBlueprint(BlueprintData data)
	{
		if (this._onUseBlueprint != null)
		{
			this._onUseBlueprint(data);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnMechaForgeTaskComplete(int recipeId, int[] items, int[] itemCounts, int[] products, int[] productCounts)
	{
		if (this._onMechaForgeTaskComplete != null)
		{
			// The arrays are passed through without copying, so every handler sees the same
			// instances.
			this._onMechaForgeTaskComplete(recipeId, items, itemCounts, products, productCounts);
		}
	}
}
