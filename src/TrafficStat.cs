/*
 * Counts one item's traffic in three parallel arrays of 30 entries each. The count and cursor
 * arrays are ints and the total array is longs.
 */
using System;
using System.IO;

public struct TrafficStat
{
	public void Init(int _itemId)
	{
		this.itemId = _itemId;
		this.count = new int[30];
		this.total = new long[30];
		// Import fills these arrays in place, so Init must have run first.
		this.cursor = new int[30];
	}

	public void Free()
	{
	}

	public void Reset()
	{
		if (this.count == null)
		{
			this.count = new int[30];
		}
		if (this.cursor == null)
		{
			this.cursor = new int[30];
		}
		if (this.total == null)
		{
			this.total = new long[30];
		}
		Array.Clear(this.count, 0, this.count.Length);
		Array.Clear(this.cursor, 0, this.cursor.Length);
		Array.Clear(this.total, 0, this.total.Length);
		this.directTargettedIndex = 0;
	}

	public void Export(BinaryWriter w)
	{
		this.Export(w.BaseStream, w);
	}

	public void Import(BinaryReader r)
	{
		// The arrays are made first when Init has not run, since Import fills them in place.
		if (this.count == null || this.cursor == null || this.total == null)
		{
			this.Init(this.itemId);
		}
		this.Import(r.BaseStream, r);
	}

	public void Export(Stream s, BinaryWriter w)
	{
		w.Write(this.itemId);
		// The order is count, then cursor, then total; Import reads in the same order.
		foreach (int num in this.count)
		{
			w.Write(num);
		}
		foreach (int num2 in this.cursor)
		{
			w.Write(num2);
		}
		foreach (long num3 in this.total)
		{
			w.Write(num3);
		}
	}

	public void Import(Stream s, BinaryReader r)
	{
		this.itemId = r.ReadInt32();
		for (int i = 0; i < this.count.Length; i++)
		{
			this.count[i] = r.ReadInt32();
		}
		for (int i = 0; i < this.cursor.Length; i++)
		{
			this.cursor[i] = r.ReadInt32();
		}
		for (int i = 0; i < this.total.Length; i++)
		{
			this.total[i] = r.ReadInt64();
		}
	}

	public int[] count;

	public int[] cursor;

	public long[] total;

	public int itemId;

	public int directTargettedIndex;
}
