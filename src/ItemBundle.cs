using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class ItemBundle
{
	public Dictionary<int, int> items;

	/// <summary>
	/// One entry of the ordered part of the bundle: an item, its count and its proliferator points.
	/// </summary>
	public struct BundleItem
	{
		public int itemId;

		public int count;

		public int inc;
	}

	/// <summary>
	/// The ordered part of the bundle: its first count entries are in use, and it holds as many entries
	/// as the capacity the bundle was made with.
	/// </summary>
	public BundleItem[] bundleItems;

	public int count;

	// The proliferator points of a bundle of one item, taken with its count.
	public int inc;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ItemBundle(int capacity)
	{
		this.items = new Dictionary<int, int>(capacity);
		this.bundleItems = new BundleItem[capacity];
	}

	/// <summary>
	/// A bundle that holds count of one item.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ItemBundle(int itemId, int count) : this(1)
	{
		this.AddItemCount(itemId, count);
	}

	/// <summary>
	/// Makes room for at least capacity entries in the ordered part; the entries in use are kept.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Alloc(int capacity)
	{
		if (this.bundleItems == null)
		{
			this.bundleItems = new BundleItem[capacity];
			this.count = 0;
		}
		else if (this.bundleItems.Length < capacity)
		{
			BundleItem[] array = new BundleItem[capacity];
			System.Array.Copy(this.bundleItems, array, this.count);
			this.bundleItems = array;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetItemCount(int itemId)
	{
		int num = 0;
		for (int i = 0; i < this.count; i++)
		{
			if (this.bundleItems[i].itemId == itemId)
			{
				num += this.bundleItems[i].count;
			}
		}
		return num;
	}

	/// <summary>
	/// Adds count (or takes it away when negative) to the entry of the item; a new item takes the next
	/// free entry. The count comes to zero at the least.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddItemCount(int itemId, int count)
	{
		int added;
		int overflow;
		this.AddItemCount(itemId, count, out added, out overflow);
	}

	/// <summary>
	/// As AddItemCount(itemId, count); gives the count added and, when a new item finds every entry in
	/// use, the count that found no room (overflow).
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddItemCount(int itemId, int count, out int added, out int overflow)
	{
		added = 0;
		overflow = 0;
		if (itemId <= 0 || count == 0)
		{
			return;
		}
		for (int i = 0; i < this.count; i++)
		{
			if (this.bundleItems[i].itemId == itemId)
			{
				int num = this.bundleItems[i].count + count;
				if (num < 0)
				{
					num = 0;
				}
				added = num - this.bundleItems[i].count;
				this.bundleItems[i].count = num;
				return;
			}
		}
		if (count < 0)
		{
			return;
		}
		if (this.count >= this.bundleItems.Length)
		{
			overflow = count;
			return;
		}
		this.bundleItems[this.count].itemId = itemId;
		this.bundleItems[this.count].count = count;
		this.bundleItems[this.count].inc = 0;
		this.count++;
		added = count;
	}

	/// <summary>
	/// Takes up to count of the item; true when the whole count was there.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool TryTake(int itemId, int count, out int taken)
	{
		int overflow;
		this.AddItemCount(itemId, -count, out taken, out overflow);
		taken = -taken;
		return taken == count;
	}

	/// <summary>
	/// Adds the items of a storage, as StorageComponent.Export wrote them, to the ordered part.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(byte[] storageData)
	{
		StorageComponent storage = new StorageComponent(0, false);
		int gridCount;
		storage.Import(storageData, out gridCount);
		for (int i = 0; i < gridCount; i++)
		{
			if (storage.grids[i].itemId > 0 && storage.grids[i].count > 0)
			{
				this.Alloc(this.count + 1);
				this.AddItemCount(storage.grids[i].itemId, storage.grids[i].count);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear()
	{
		this.items.Clear();
		this.count = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		this.items.Clear();
		this.items = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CopyTo(ItemBundle other)
	{
		other.items.Clear();
		foreach (KeyValuePair<int, int> item in this.items)
		{
			other.items[item.Key] = item.Value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Alter(int itemId, int add_or_sub)
	{
		int count;
		this.items.TryGetValue(itemId, out count);
		count += add_or_sub;
		if (count == 0)
		{
			this.items.Remove(itemId);
		}
		else
		{
			this.items[itemId] = count;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetCount(int itemId)
	{
		int count;
		return this.items.TryGetValue(itemId, out count) ? count : 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool HasNegative()
	{
		foreach (KeyValuePair<int, int> item in this.items)
		{
			if (item.Value < 0)
			{
				return true;
			}
		}
		return false;
	}
}
