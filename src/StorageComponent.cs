using System.Collections.Generic;
using System.IO;

public class StorageComponent
{
	// The items the running game holds in its global storage.
	public static ItemCountStorage globalStorage
	{
		get
		{
			return GameMain.data.globalStorage;
		}
	}

	public struct GRID
	{
		public int itemId;

		public int filter;

		public int count;

		public int inc;

		public int stackSize;
	}

	public int id;

	// The entity that holds the storage (0: none).
	public int entityId;

	public int size;

	/// <summary>
	/// True for a storage that only counts, such as a test package: its stacks have no size limit.
	/// </summary>
	public bool unlimitedStacks;

	public GRID[] grids;

	// Called by the storage's users when its content changes.
	public System.Action onStorageChange;

	// Whether the player may drag items into and out of the storage's grids.
	public bool allowManualDrag;

	/// <summary>
	/// The item held in each grid, by grid index (0 for an empty grid).
	/// </summary>
	public int[] product_ids
	{
		get
		{
			int[] ids = new int[this.grids.Length];
			for (int i = 0; i < this.grids.Length; i++)
			{
				ids[i] = this.grids[i].itemId;
			}
			return ids;
		}
	}

	public StorageComponent(int _size, bool _unlimitedStacks)
	{
		this.size = _size;
		this.unlimitedStacks = _unlimitedStacks;
		this.Init();
	}

	public void Init()
	{
		this.grids = new GRID[this.size];
	}

	public void Free()
	{
		this.grids = null;
	}

	private int StackSizeOf(int itemId)
	{
		if (this.unlimitedStacks)
		{
			return int.MaxValue;
		}
		ItemProto itemProto = LDB.items.Select(itemId);
		return (itemProto != null && itemProto.StackSize > 0) ? itemProto.StackSize : 1;
	}

	/// <summary>
	/// A grid whose stack ran out gives its item back, unless a filter keeps it.
	/// </summary>
	public void GameTick(long time)
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].count <= 0 && this.grids[i].filter == 0)
			{
				this.grids[i].itemId = 0;
				this.grids[i].count = 0;
				this.grids[i].inc = 0;
			}
		}
	}

	/// <summary>
	/// Every grid of the player's package takes the stack size of its item again, and a grid whose
	/// stack ran out gives its item back (unless a filter keeps it).
	/// </summary>
	public void UpdatePlayerAllHandItem()
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].count <= 0 && this.grids[i].filter == 0)
			{
				this.grids[i].itemId = 0;
				this.grids[i].count = 0;
				this.grids[i].inc = 0;
			}
			if (this.grids[i].itemId > 0)
			{
				this.grids[i].stackSize = this.StackSizeOf(this.grids[i].itemId);
			}
		}
	}

	public int TryGetItemCount(int itemId)
	{
		return (this.grids != null) ? this.GetItemCount(itemId) : 0;
	}

	public int TakeableItemCount(int itemId)
	{
		return (this.grids != null) ? this.GetItemCount(itemId) : 0;
	}

	public int GetItemCount(int itemId)
	{
		int num = 0;
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].itemId == itemId)
			{
				num += this.grids[i].count;
			}
		}
		return num;
	}

	/// <summary>
	/// The place of the first grid that holds the item, counted from 1; 0 when no grid holds it.
	/// </summary>
	public int FindItemIndex(int itemId)
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].itemId == itemId && this.grids[i].count > 0)
			{
				return i + 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Puts the items into the stacks of that item first, then into empty grids; a negative count
	/// takes items away. Gives the count added (negative when taken) and, in remainInc, the
	/// proliferator points that found no room.
	/// </summary>
	public int AddItem(int itemId, int count, int inc, out int remainInc)
	{
		remainInc = inc;
		if (itemId <= 0 || count == 0)
		{
			return 0;
		}
		if (count < 0)
		{
			int takenInc;
			return -this.TakeItem(itemId, -count, out takenInc);
		}
		int stackSize = this.StackSizeOf(itemId);
		int left = count;
		for (int pass = 0; pass < 2 && left > 0; pass++)
		{
			for (int i = 0; i < this.grids.Length && left > 0; i++)
			{
				bool fits = (pass == 0) ? (this.grids[i].itemId == itemId) : (this.grids[i].itemId == 0 && (this.grids[i].filter == 0 || this.grids[i].filter == itemId));
				if (!fits)
				{
					continue;
				}
				int room = stackSize - this.grids[i].count;
				if (room <= 0)
				{
					continue;
				}
				int put = (left < room) ? left : room;
				int putInc = (int)((long)inc * put / count);
				this.grids[i].itemId = itemId;
				this.grids[i].stackSize = stackSize;
				this.grids[i].count += put;
				this.grids[i].inc += putInc;
				remainInc -= putInc;
				left -= put;
			}
		}
		if (left == 0 && remainInc > 0)
		{
			for (int j = 0; j < this.grids.Length; j++)
			{
				if (this.grids[j].itemId == itemId)
				{
					this.grids[j].inc += remainInc;
					remainInc = 0;
					break;
				}
			}
		}
		return count - left;
	}

	/// <summary>
	/// Takes up to count of the item, last grids first; gives the count taken and the proliferator
	/// points that came with it.
	/// </summary>
	public int TakeItem(int itemId, int count, out int inc)
	{
		inc = 0;
		int left = count;
		for (int i = this.grids.Length - 1; i >= 0 && left > 0; i--)
		{
			if (this.grids[i].itemId != itemId || this.grids[i].count <= 0)
			{
				continue;
			}
			int take = (left < this.grids[i].count) ? left : this.grids[i].count;
			int takeInc = (int)((long)this.grids[i].inc * take / this.grids[i].count);
			this.grids[i].count -= take;
			this.grids[i].inc -= takeInc;
			inc += takeInc;
			left -= take;
			if (this.grids[i].count == 0)
			{
				this.grids[i].inc = 0;
				if (this.grids[i].filter == 0)
				{
					this.grids[i].itemId = 0;
				}
			}
		}
		return count - left;
	}

	/// <summary>
	/// Takes up to count of the item like TakeItem, but the proliferator points taken with them are at
	/// most maxInc: the rest stay with the item's grid while one still holds it. Gives the count taken.
	/// </summary>
	public int TakeItemFromGrid(int itemId, out int takenCount, int count, out int takenInc, int maxInc)
	{
		takenCount = this.TakeItem(itemId, count, out takenInc);
		if (maxInc >= 0 && takenInc > maxInc)
		{
			for (int i = 0; i < this.grids.Length; i++)
			{
				if (this.grids[i].itemId == itemId && this.grids[i].count > 0)
				{
					this.grids[i].inc += takenInc - maxInc;
					takenInc = maxInc;
					break;
				}
			}
		}
		return takenCount;
	}

	public int RemoveItem(int itemId, int count)
	{
		int inc;
		return this.TakeItem(itemId, count, out inc);
	}

	/// <summary>
	/// Adds each item with its count; gives the total count added.
	/// </summary>
	public void AddItems(int[] itemIds, int[] counts, out int added, int inc = 0)
	{
		added = 0;
		if (itemIds == null)
		{
			return;
		}
		for (int i = 0; i < itemIds.Length; i++)
		{
			int remainInc;
			added += this.AddItem(itemIds[i], counts[i], inc, out remainInc);
		}
	}

	/// <summary>
	/// Takes each item with its count, as much of it as there is; gives the total count taken.
	/// </summary>
	public void RemoveItems(int[] itemIds, int[] counts, out int removed)
	{
		removed = 0;
		if (itemIds == null)
		{
			return;
		}
		for (int i = 0; i < itemIds.Length; i++)
		{
			int inc;
			removed += this.TakeItem(itemIds[i], counts[i], out inc);
		}
	}

	/// <summary>
	/// Takes away the items a task took, as RemoveItems; the proliferator points go with them.
	/// </summary>
	public void AddTakenItems(int[] itemIds, int[] counts, out int taken, int inc = 0)
	{
		this.RemoveItems(itemIds, counts, out taken);
	}

	/// <summary>
	/// Takes each item with its count only when the storage holds all of them; gives the total count
	/// taken.
	/// </summary>
	public bool TryTakeItems(int[] itemIds, int[] counts, out int taken)
	{
		taken = 0;
		if (itemIds == null)
		{
			return true;
		}
		Dictionary<int, int> needs = new Dictionary<int, int>();
		for (int i = 0; i < itemIds.Length; i++)
		{
			int need;
			needs.TryGetValue(itemIds[i], out need);
			needs[itemIds[i]] = need + counts[i];
		}
		foreach (KeyValuePair<int, int> pair in needs)
		{
			if (this.GetItemCount(pair.Key) < pair.Value)
			{
				return false;
			}
		}
		this.RemoveItems(itemIds, counts, out taken);
		return true;
	}

	/// <summary>
	/// Adds the id of each item whose grid has run out to the set.
	/// </summary>
	public void GetBottleneckItems(HashSet<int> items)
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].itemId > 0 && this.grids[i].count <= 0)
			{
				items.Add(this.grids[i].itemId);
			}
		}
	}

	public void Export(out byte[] data)
	{
		using (MemoryStream memoryStream = new MemoryStream())
		{
			using (BinaryWriter w = new BinaryWriter(memoryStream))
			{
				w.Write(this.size);
				w.Write(this.unlimitedStacks);
				w.Write(this.grids.Length);
				for (int i = 0; i < this.grids.Length; i++)
				{
					w.Write(this.grids[i].itemId);
					w.Write(this.grids[i].filter);
					w.Write(this.grids[i].count);
					w.Write(this.grids[i].inc);
					w.Write(this.grids[i].stackSize);
				}
			}
			data = memoryStream.ToArray();
		}
	}

	/// <summary>
	/// Reads what Export wrote; gives the number of grids read.
	/// </summary>
	public void Import(byte[] data, out int gridCount)
	{
		using (BinaryReader r = new BinaryReader(new MemoryStream(data)))
		{
			this.size = r.ReadInt32();
			this.unlimitedStacks = r.ReadBoolean();
			gridCount = r.ReadInt32();
			this.grids = new GRID[gridCount];
			for (int i = 0; i < gridCount; i++)
			{
				this.grids[i].itemId = r.ReadInt32();
				this.grids[i].filter = r.ReadInt32();
				this.grids[i].count = r.ReadInt32();
				this.grids[i].inc = r.ReadInt32();
				this.grids[i].stackSize = r.ReadInt32();
			}
		}
	}

	// The proliferator points that the item's grids hold.
	public int GetItemInc(int itemId)
	{
		int num = 0;
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].itemId == itemId)
			{
				num += this.grids[i].inc;
			}
		}
		return num;
	}

	// The count it holds when every grid is a full stack of its item.
	public int capacity
	{
		get
		{
			int num = 0;
			for (int i = 0; i < this.grids.Length; i++)
			{
				num += (this.grids[i].itemId > 0) ? this.StackSizeOf(this.grids[i].itemId) : 0;
			}
			return num;
		}
	}

	// Every grid is a full stack of the item.
	public void MaxOutItem(int itemId, int stackSize)
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			this.grids[i].itemId = itemId;
			this.grids[i].stackSize = stackSize;
			this.grids[i].count = stackSize;
		}
	}

	// Takes up to count of the item of the last grid that holds any (of the item asked, if one is asked): the count taken.
	public int TakeTailItems(ref int itemId, int count)
	{
		for (int i = this.grids.Length - 1; i >= 0; i--)
		{
			if (this.grids[i].count > 0 && (itemId <= 0 || this.grids[i].itemId == itemId))
			{
				itemId = this.grids[i].itemId;
				int inc;
				return this.TakeItem(itemId, count, out inc);
			}
		}
		return 0;
	}

	// Takes one item of the last grid that holds any: the count taken and its points.
	public int TakeTailItem(out int inc)
	{
		inc = 0;
		for (int i = this.grids.Length - 1; i >= 0; i--)
		{
			if (this.grids[i].count > 0)
			{
				return this.TakeItem(this.grids[i].itemId, 1, out inc);
			}
		}
		return 0;
	}

	// The stacks of the item's grids hold at most the count.
	public void SetItemMaxStackCount(int itemId, int maxStackCount)
	{
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].itemId == itemId)
			{
				this.grids[i].stackSize = maxStackCount;
			}
		}
	}

	// The items are stacked into the first grids of their item, from the grid begin on (to its end, or end when
	// given): the count of grids left empty.
	public int StackItems(int begin, int end, bool sort)
	{
		int last = (end > begin) ? end : this.grids.Length;
		for (int i = begin; i < last; i++)
		{
			for (int j = i + 1; j < last && this.grids[i].itemId > 0; j++)
			{
				if (this.grids[j].itemId != this.grids[i].itemId)
				{
					continue;
				}
				int room = this.StackSizeOf(this.grids[i].itemId) - this.grids[i].count;
				int move = (room < this.grids[j].count) ? room : this.grids[j].count;
				if (move <= 0)
				{
					continue;
				}
				int moveInc = (int)((long)this.grids[j].inc * move / this.grids[j].count);
				this.grids[i].count += move;
				this.grids[i].inc += moveInc;
				this.grids[j].count -= move;
				this.grids[j].inc -= moveInc;
				if (this.grids[j].count == 0 && this.grids[j].filter == 0)
				{
					this.grids[j] = default(GRID);
				}
			}
		}
		int empty = 0;
		for (int i = begin; i < last; i++)
		{
			empty += (this.grids[i].itemId == 0) ? 1 : 0;
		}
		return empty;
	}

	// The first empty grid from the given index on: whether there is one.
	public bool HasSpace(int from, out int gridIndex)
	{
		for (gridIndex = (from < this.grids.Length) ? from : 0; gridIndex < this.grids.Length; gridIndex++)
		{
			if (this.grids[gridIndex].itemId == 0 && this.grids[gridIndex].count == 0)
			{
				return true;
			}
		}
		gridIndex = -1;
		return false;
	}
}
