/*
 * Describes one saved storage statistics plan: which astro filter, storage kind and component it
 * watches, plus the live storage, factory and station it is bound to at run time. Only the filter,
 * the storage kind and the component id go into the binary save, after a version number. The live
 * references and objId are not saved and are dropped in OnFree.
 */
using System;
using System.Collections.Generic;
using System.IO;

[Generic(54, "储物仓统计项")]
public class SingleStorageStatPlan : StatPlan
{
	public int astroFilter
	{
		get
		{
			return this._astroFilter;
		}
		set
		{
			this._astroFilter = value;
		}
	}

	public int objId
	{
		get
		{
			return this._objId;
		}
		set
		{
			this._objId = value;
		}
	}

	public SingleStorageStatPlan.EStatPlanStorageType storageType
	{
		get
		{
			return this._storageType;
		}
		set
		{
			this._storageType = value;
		}
	}

	public int componentId
	{
		get
		{
			return this._componentId;
		}
		set
		{
			this._componentId = value;
		}
	}

	public StorageComponent gridStorage
	{
		get
		{
			return this._gridStorage;
		}
		set
		{
			this._gridStorage = value;
		}
	}

	public PlanetFactory factory
	{
		get
		{
			return this._factory;
		}
		set
		{
			this._factory = value;
		}
	}

	public StationComponent station
	{
		get
		{
			return this._station;
		}
		set
		{
			this._station = value;
		}
	}

	public override bool valid { get; }

	public override void OnInit()
	{
	}

	public override void OnFree()
	{
		// Drops the run-time references so a freed plan keeps no factory or station objects
		// reachable.
		this.station = null;
		this.factory = null;
		this.gridStorage = null;
	}

	public override void Export(BinaryWriter w)
	{
		// Four Int32 values in a fixed order. Import must read the same order, and it discards the
		// first value.
		w.Write(SingleStorageStatPlan.version);
		w.Write(this.astroFilter);
		// The enum is stored as its underlying int, so reordering EStatPlanStorageType members
		// would change how old saves load.
		w.Write((int)this.storageType);
		w.Write(this.componentId);
	}

	public override void Import(BinaryReader r)
	{
		r.ReadInt32();
		this.astroFilter = r.ReadInt32();
		this.storageType = (SingleStorageStatPlan.EStatPlanStorageType)r.ReadInt32();
		this.componentId = r.ReadInt32();
	}

	public void SortStatDataByQuantity()
	{
	}

	public static int DescendingCompare(long x, long y)
	{
		// The arguments are swapped so larger values sort first; sorting {3, 7} with this comparer
		// gives {7, 3}.
		return y.CompareTo(x);
	}

	public void SortStatDataById()
	{
	}

	public void OnStorageObjDismantled(PlanetFactory factory, int objId)
	{
	}

	public override bool TrackingTarget()
	{
		return false;
	}

	public enum EStatPlanStorageType
	{
		None,
		Grid,
		Tank,
		Path,
		Station,
		Dispenser
	}

	public Dictionary<int, SingleStorageStatPlan.ItemStorageData> itemFill;

	// Which figures Refresh fills, their statistics, and the chart's period (s) and refresh rate (ms).
	public bool showItemKindsCountCurrent;

	public bool showItemKindsCountAveg;

	public bool showItemKindsCountRolling;

	public EStatKey statCurrent;

	public EStatKey statAveg;

	public EStatKey statRolling;

	public float period;

	public int productFreq;

	public int extraObjectId;

	private StatDataView view = new StatDataView();

	public void All(bool show)
	{
		this.showItemKindsCountCurrent = show;
		this.showItemKindsCountAveg = show;
		this.showItemKindsCountRolling = show;
	}

	public StatDataView GetDataView()
	{
		return this.view;
	}

	// The items in the bound storage's grids, by item: their count and stack size; the reading is the
	// items held, its fill the share of the grids in use.
	public void Refresh()
	{
		if (this.itemFill == null)
		{
			this.itemFill = new Dictionary<int, SingleStorageStatPlan.ItemStorageData>();
		}
		this.itemFill.Clear();
		long held = 0L;
		int used = 0;
		if (this.gridStorage != null && this.gridStorage.grids != null)
		{
			for (int i = 0; i < this.gridStorage.size; i++)
			{
				StorageComponent.GRID grid = this.gridStorage.grids[i];
				if (grid.itemId <= 0)
				{
					continue;
				}
				SingleStorageStatPlan.ItemStorageData fill;
				if (!this.itemFill.TryGetValue(grid.itemId, out fill))
				{
					fill = new SingleStorageStatPlan.ItemStorageData();
					this.itemFill[grid.itemId] = fill;
				}
				fill.count += grid.count;
				fill.stackSize += grid.stackSize;
				held += grid.count;
				used++;
			}
		}
		this.view.throughput = held;
		this.view.throughputFill = (this.gridStorage != null && this.gridStorage.size > 0) ? ((float)used / this.gridStorage.size) : 0f;
	}

	public long[] itemSortArray;

	private int _astroFilter;

	public int _objId;

	private SingleStorageStatPlan.EStatPlanStorageType _storageType;

	public int _componentId;

	private StorageComponent _gridStorage;

	private PlanetFactory _factory;

	private StationComponent _station;

	public const int kBeltBlankJump = 5;

	public class ItemStorageData
	{
		public int count;

		public int stackSize;
	}
}
