using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class ItemBundle
{
	public Dictionary<int, int> items;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ItemBundle(int capacity)
	{
		this.items = new Dictionary<int, int>(capacity);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear()
	{
		this.items.Clear();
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
