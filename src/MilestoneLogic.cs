using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class MilestoneLogic
{
	private GameData _gameData;

	public Dictionary<int, MilestoneDeterminator> determinators;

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
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
		}
	}

	public event Action<int, int, int> onBuild
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{ }
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{ }
	}

	public event Action<PlanetFactory, StationComponent, StationComponent, int, int> onDroneDelivery
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{ }
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{ }
	}

	public event Action<int, StationComponent, int, StationComponent, int, int> onShipDelivery
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{ }
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{ }
	}

	public event Action<BlueprintData> onUseBlueprint
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{ }
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{ }
	}

	public event Action<int, int[], int[], int[], int[]> onMechaForgeTaskComplete
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{ }
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{ }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitDeterminators()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FreeDeterminators()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnBuild(int planetId, int itemId, int entityId)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnDroneDelivery(PlanetFactory factory, StationComponent srcStation, StationComponent dstStation, int item, int count)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnShipDelivery(int srcPlanet, StationComponent srcStation, int dstPlanet, StationComponent dstStation, int item, int count)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnUseBlueprint(BlueprintData data)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnMechaForgeTaskComplete(int recipeId, int[] items, int[] itemCounts, int[] products, int[] productCounts)
	{
	}
}
