/*
 * Bundles the criteria that control-panel entries are filtered and sorted by: entry type flags,
 * astro, items, tag, state, search text and sort method. It adds named integer codes for the state
 * and astro fields, where -1 means all.
 */
using System;

public struct ControlPanelFilter
{
	[Flags]
	public enum EEntryFilter
	{
		None = 0x0,
		InterstellarStation = 0x2,
		OrbitCollector = 0x4,
		InterstellarStationAndCollector = 0x6,
		LocalStation = 0x8,
		/// <summary>
		/// 0xA is LocalStation plus InterstellarStation, so it also matches interstellar stations.
		/// 0x1A adds VeinCollector, and AnyStation 0x1E sets all four station and collector bits.
		/// </summary>
		IntraplanetaryStation = 0xA,
		VeinCollector = 0x10,
		IntraplanetaryStationAndCollector = 0x1A,
		AnyStation = 0x1E,
		Dispenser = 0x20,
		Marker = 0x40,
	}

	public enum ESortMethod
	{
		Default,
		AstroDistance
	}

	public EEntryFilter typeFilter;

	public int astroFilter;

	public int[] itemsFilter;

	public string tagFilter;

	public int stateFilter;

	public string searchFilter;

	public ESortMethod sortMethod;

	// The filter panel's choices: sub types, stars and states picked (by item of their boxes), and up to five items.
	public bool[] subType;

	public bool[] star;

	public bool[] states;

	// The items picked: the filter's items (itemsFilter) as the panel names them.
	public int[] itemIds
	{
		get
		{
			return this.itemsFilter;
		}
		set
		{
			this.itemsFilter = value;
		}
	}

	public bool TestSubTypes(int index)
	{
		return this.subType != null && index < this.subType.Length && this.subType[index];
	}

	public bool TestAstros(int index)
	{
		return this.star != null && index < this.star.Length && this.star[index];
	}

	public bool TestStates(int index)
	{
		return this.states != null && index < this.states.Length && this.states[index];
	}

	public void ResetItemsFilter()
	{
		this.itemIds = new int[0];
	}

	public const int STATE_ALL = -1;

	public const int STATION_STATE_STORAGE = 0;

	public const int STATION_STATE_SUPPLY = 1;

	public const int STATION_STATE_DEMAND = 2;

	public const int DISPENSER_STATE_STORAGE = 0;

	public const int DISPENSER_STATE_STORAGE_SUPPLY = 1;

	public const int DISPENSER_STATE_STORAGE_DEMAND = 2;

	public const int DISPENSER_STATE_PACKAGE = 12;

	public const int DISPENSER_STATE_PACKAGE_RECYCLE = 11;

	public const int DISPENSER_STATE_PACKAGE_SUPPLY = 13;

	public const int ASTRO_ALL = -1;

	public const int ASTRO_LOCAL = 0;

	public const int ITEM_FILTER_LIMIT = 5;
}
