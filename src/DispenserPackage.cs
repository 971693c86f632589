/// <summary>
/// The slots of items a dispenser holds for the player (its hold-up package) or that its couriers carry (its
/// delivery package, one slot): each an item, its count and its proliferator points. The first slot's item is
/// the package's item.
/// </summary>
public class DispenserPackage
{
	public StorageComponent.GRID[] grids;

	public DispenserPackage(int size)
	{
		this.grids = new StorageComponent.GRID[size];
	}

	public int Length
	{
		get
		{
			return this.grids.Length;
		}
	}

	public DispenserPackage.Slot this[int index]
	{
		get
		{
			return new DispenserPackage.Slot(this, index);
		}
	}

	public int itemId
	{
		get
		{
			return this.grids[0].itemId;
		}
	}

	public int count
	{
		get
		{
			return this.grids[0].count;
		}
	}

	public int inc
	{
		get
		{
			return this.grids[0].inc;
		}
	}

	public void Clear()
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			this.grids[i] = default(StorageComponent.GRID);
		}
	}

	// The slot holds the items given; what it held before is given back.
	public void SetOne(int index, int _itemId, int _count, int _inc, out int oldCount, out int oldInc)
	{
		oldCount = this.grids[index].count;
		oldInc = this.grids[index].inc;
		this.grids[index].itemId = _itemId;
		this.grids[index].count = _count;
		this.grids[index].inc = _inc;
	}

	// Takes one item of the last slot that holds any (of the item asked, if one is asked): the count taken.
	public int TakeTailItem(ref int _itemId, out int _inc)
	{
		_inc = 0;
		for (int i = this.grids.Length - 1; i >= 0; i--)
		{
			if (this.grids[i].count > 0 && (_itemId <= 0 || this.grids[i].itemId == _itemId))
			{
				_itemId = this.grids[i].itemId;
				return new DispenserPackage.Slot(this, i).TakeTailItems(ref _itemId, 1, out _inc);
			}
		}
		return 0;
	}

	// Everything it holds goes into the player's package.
	public void DumpAllItemsToPackage(StorageComponent package)
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].itemId > 0 && this.grids[i].count > 0)
			{
				package.AddItem(this.grids[i].itemId, this.grids[i].count, this.grids[i].inc, out _);
			}
			this.grids[i] = default(StorageComponent.GRID);
		}
	}

	// One slot of the package.
	public struct Slot
	{
		public DispenserPackage package;

		public int index;

		public Slot(DispenserPackage _package, int _index)
		{
			this.package = _package;
			this.index = _index;
		}

		public int itemId
		{
			get
			{
				return this.package.grids[this.index].itemId;
			}
		}

		public int count
		{
			get
			{
				return this.package.grids[this.index].count;
			}
		}

		public int inc
		{
			get
			{
				return this.package.grids[this.index].inc;
			}
		}

		public int TakeTailItems(ref int _itemId, int _count)
		{
			return this.TakeTailItems(ref _itemId, _count, out _);
		}

		// Takes up to the count of the slot's item: the count taken, and its share of the points.
		public int TakeTailItems(ref int _itemId, int _count, out int _inc)
		{
			ref StorageComponent.GRID grid = ref this.package.grids[this.index];
			_inc = 0;
			if (grid.count <= 0 || (_itemId > 0 && grid.itemId != _itemId))
			{
				return 0;
			}
			_itemId = grid.itemId;
			int take = (_count < grid.count) ? _count : grid.count;
			_inc = (int)((long)grid.inc * take / grid.count);
			grid.count -= take;
			grid.inc -= _inc;
			if (grid.count == 0)
			{
				grid = default(StorageComponent.GRID);
			}
			return take;
		}
	}
}
