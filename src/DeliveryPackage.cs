using System;
using System.Collections.Generic;

/// <summary>
/// The mecha's delivery package (the player's): slots of items that couriers bring to the player (a slot's
/// require count) or take away (its recycle count), each slot holding up to its item's stack size times the
/// package's stack size rate. A factory holds one for its couriers too (their counts).
/// </summary>
public class DeliveryPackage
{
	public struct GRID
	{
		public int itemId;

		public int count;

		public int inc;

		public int requireCount;

		public int recycleCount;

		public EDeliveryFailureState failureState;
	}

	// Couriers waiting, and couriers carrying items.
	public int idleCourierCount;

	public int itemCourierCount;

	public GRID[] grids = new GRID[0];

	// The number of slots.
	public int maxSize;

	public float stackSizeRate;

	// Raised when the slots or what they hold change.
	public Action onStorageChange;

	// Raised when a package takes a new number of slots.
	public static event Action onPackageSizeChanged;

	// The slot of each item.
	private readonly Dictionary<int, int> indexMap = new Dictionary<int, int>();

	/// <summary>
	/// The package takes its number of slots (keeping those it holds) and its stack size rate.
	/// </summary>
	public void Init(int size, float _stackSizeRate)
	{
		this.stackSizeRate = _stackSizeRate;
		if (size == this.maxSize)
		{
			return;
		}
		Array.Resize(ref this.grids, size);
		this.maxSize = size;
		this.RefreshIndexMapAndStorage();
		if (DeliveryPackage.onPackageSizeChanged != null)
		{
			DeliveryPackage.onPackageSizeChanged();
		}
	}

	/// <summary>
	/// The slot of each item is found anew, and the listeners hear that the package changed.
	/// </summary>
	public void RefreshIndexMapAndStorage()
	{
		this.indexMap.Clear();
		for (int i = 0; i < this.grids.Length; i++)
		{
			if (this.grids[i].itemId > 0 && !this.indexMap.ContainsKey(this.grids[i].itemId))
			{
				this.indexMap[this.grids[i].itemId] = i;
			}
		}
		if (this.onStorageChange != null)
		{
			this.onStorageChange();
		}
	}

	public int TryGetItemCount(int itemId)
	{
		int index;
		return this.indexMap.TryGetValue(itemId, out index) ? this.grids[index].count : 0;
	}

	/// <summary>
	/// Puts the items into the item's slot, up to what the slot holds; gives the count added and, in remainInc,
	/// the proliferator points that found no room. An item with no slot finds none.
	/// </summary>
	public int AddItem(int itemId, int count, int inc, out int remainInc)
	{
		remainInc = inc;
		int index;
		if (count <= 0 || !this.indexMap.TryGetValue(itemId, out index))
		{
			return 0;
		}
		ItemProto itemProto = LDB.items.Select(itemId);
		int capacity = (itemProto != null) ? (int)(itemProto.StackSize * this.stackSizeRate) : 0;
		int room = capacity - this.grids[index].count;
		int put = (count < room) ? count : ((room > 0) ? room : 0);
		if (put == 0)
		{
			return 0;
		}
		int putInc = (int)((long)inc * put / count);
		this.grids[index].count += put;
		this.grids[index].inc += putInc;
		remainInc -= putInc;
		if (this.onStorageChange != null)
		{
			this.onStorageChange();
		}
		return put;
	}
}
