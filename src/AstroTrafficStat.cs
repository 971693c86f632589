/*
 * Tracks item traffic with a pool of TrafficStat entries, each tagged with an item id in
 * itemIndices, where 0 marks a free slot. Input, output and internal registers are indexed by item
 * id below 7200. CreateTrafficStat claims free slots round-robin from trafficCursor and grows the
 * pool when it is full, and SetTrafficCapacity resizes the pool while loading. Export writes the
 * pool and registers as a length-patched binary block, and Import reads it back, clamping counts
 * and item ids to the current sizes.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

public class AstroTrafficStat
{
	public TrafficStat[] trafficPool;

	public int trafficCapacity;

	public int trafficCursor;

	public int[] inputRegister;

	public int[] outputRegister;

	public int[] internalRegister;

	public int[] itemIndices;

	public bool itemChanged;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		GameData cold = GameMain.data;
		trafficCapacity = cold.spaceSector.kTankCapacity;
		trafficPool = new TrafficStat[trafficCapacity];
		itemIndices = new int[trafficCapacity];
		InitRegister();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitRegister()
	{
		int num = 7201;
		inputRegister = new int[num];
		outputRegister = new int[num];
		internalRegister = new int[num];
		for (int i = 0; i < num; i++)
		{
			internalRegister[i] = (outputRegister[i] = (inputRegister[i] = 0));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		trafficPool = null;
		itemIndices = null;
		inputRegister = null;
		outputRegister = null;
		internalRegister = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(Stream s, BinaryWriter w)
	{
		w.Write(0);
		w.Write(11);
		// The int written at position is patched once the body is written, with the number of
		// bytes after it minus 8.
		long position = w.BaseStream.Position;
		w.Write(0);
		w.Write(trafficCapacity);
		w.Write(trafficCursor);
		int num = trafficCapacity - 1 >> 3;
		for (int i = 0; i < trafficCapacity; i++)
		{
			int itemId = itemIndices[i];
			// Each slot writes a group byte that counts down by groups of 8 slots, then a
			// single-bit mask for its place in the group. With capacity 32, num is 3, and slot 10
			// gives group byte 2 and mask 1 << 2 = 4.
			int num2 = num - (i >> 3);
			w.Write((byte)num2);
			int num3 = (byte)(1 << i - (num - num2 << 3));
			// Ids that fit in 16 bits set the 0x80 flag and are stored as a ushort. Larger ids are
			// stored as a full int.
			if ((itemId & 0xFFFF) == itemId)
			{
				w.Write((byte)(num3 | 0x80));
				w.Write((ushort)itemId);
				trafficPool[i].Export(w);
			}
			else
			{
				w.Write((byte)num3);
				w.Write(itemId);
				trafficPool[i].Export(w);
			}
		}
		w.Write(7200);
		for (int j = 0; j < 7200; j++)
		{
			w.Write(inputRegister[j]);
		}
		w.Write(7200);
		for (int k = 0; k < 7200; k++)
		{
			w.Write(outputRegister[k]);
		}
		w.Write(7200);
		for (int l = 0; l < 7200; l++)
		{
			w.Write(internalRegister[l]);
		}
		long position2 = w.BaseStream.Position;
		int num4 = (int)(position2 - position - 8);
		w.Write(0);
		w.Write(0);
		w.BaseStream.Seek(position, SeekOrigin.Begin);
		w.Write(num4);
		w.BaseStream.Seek(position2, SeekOrigin.Begin);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(Stream s, BinaryReader r)
	{
		r.ReadInt32();
		Free();
		InitRegister();
		int num = r.ReadInt32();
		SetTrafficCapacity(num);
		int num2 = 0;
		int num3 = r.ReadInt32();
		trafficCursor = ((num2 < num3) ? num2 : num3);
		if (num > trafficCapacity)
		{
			num = trafficCapacity;
		}
		for (int i = 0; i < num; i++)
		{
			r.ReadByte();
			int num5 = r.ReadByte();
			// The 0x80 flag picks a 16-bit or a 32-bit id. Ids outside 0 to 7199 are stored as 0,
			// the free marker.
			if ((num5 & 0x80) == 128)
			{
				itemIndices[i] = r.ReadInt16();
			}
			else
			{
				itemIndices[i] = r.ReadInt32();
			}
			if (itemIndices[i] < 0 || itemIndices[i] >= 7200)
			{
				itemIndices[i] = 0;
			}
			trafficPool[i].Import(r);
		}
		if (itemIndices != null)
		{
			Array.Clear(itemIndices, num, itemIndices.Length - num);
		}
		int num8 = r.ReadInt32();
		// Each register reads at most 7200 values, skips any surplus, and zeroes the tail when
		// fewer were saved. For example, 7000 saved values leave entries 7000 to 7199 at 0.
		int num9 = ((num8 < 7200) ? num8 : 7200);
		for (int j = 0; j < num9; j++)
		{
			inputRegister[j] = r.ReadInt32();
		}
		if (num8 > 7200)
		{
			for (int k = 7200; k < num8; k++)
			{
				r.ReadInt32();
			}
		}
		else if (num8 < 7200 && inputRegister != null)
		{
			Array.Clear(inputRegister, num8, 7200 - num8);
		}
		num8 = r.ReadInt32();
		num9 = ((num8 < 7200) ? num8 : 7200);
		for (int l = 0; l < num9; l++)
		{
			outputRegister[l] = r.ReadInt32();
		}
		if (num8 > 7200)
		{
			for (int m = 7200; m < num8; m++)
			{
				r.ReadInt32();
			}
		}
		else if (num8 < 7200 && outputRegister != null)
		{
			Array.Clear(outputRegister, num8, 7200 - num8);
		}
		num8 = r.ReadInt32();
		num9 = ((num8 < 7200) ? num8 : 7200);
		for (int n = 0; n < num9; n++)
		{
			internalRegister[n] = r.ReadInt32();
		}
		if (num8 > 7200)
		{
			for (int num10 = 7200; num10 < num8; num10++)
			{
				r.ReadInt32();
			}
		}
		else if (num8 < 7200 && internalRegister != null)
		{
			Array.Clear(internalRegister, num8, 7200 - num8);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetTrafficCapacity(int newCapacity)
	{
		if (trafficPool == null)
		{
			// A fresh pool is never smaller than 32 slots, so a requested capacity of 10 gives 32.
			int num = (trafficCapacity = Mathf.Max(32, newCapacity));
			trafficPool = new TrafficStat[num];
			itemIndices = new int[num];
		}
		else if (trafficCapacity != newCapacity)
		{
			// Growing always resizes. Shrinking happens only when the slot at newCapacity, the
			// first one dropped, has no item and a directTargettedIndex of 0; otherwise the
			// capacity stays as it is.
			if (trafficCapacity < newCapacity)
			{
				trafficCapacity = newCapacity;
				Array.Resize(ref trafficPool, newCapacity);
				Array.Resize(ref itemIndices, newCapacity);
			}
			else if (trafficPool[newCapacity].directTargettedIndex == 0 && itemIndices[newCapacity] == 0)
			{
				trafficCapacity = newCapacity;
				Array.Resize(ref trafficPool, newCapacity);
				Array.Resize(ref itemIndices, newCapacity);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateTrafficStat(int itemId)
	{
		// Locks on the instance so that callers of this method do not claim the same slot or
		// resize the arrays at the same time.
		lock (this)
		{
			int num = trafficCursor;
			while (num < trafficCapacity)
			{
				if (itemIndices[num] == 0)
				{
					itemIndices[num] = itemId;
					trafficPool[num].Reset();
					trafficCursor = num + 1;
					return;
				}
				num++;
			}
			// If the scan from the cursor to the end finds nothing, the search wraps to the slots
			// before the cursor.
			num = 0;
			while (num < trafficCursor)
			{
				if (itemIndices[num] == 0)
				{
					itemIndices[num] = itemId;
					trafficPool[num].Reset();
					trafficCursor = num + 1;
					return;
				}
				num++;
			}
			// With no free slot, capacity doubles with a floor of 32. For example, a full pool of
			// 16 grows to 32, the item goes in slot 16, and the cursor is left at 17.
			int num2 = Mathf.Max(32, trafficCapacity * 2);
			num = trafficCapacity;
			trafficCapacity = num2;
			Array.Resize(ref trafficPool, num2);
			Array.Resize(ref itemIndices, num2);
			itemIndices[num] = itemId;
			trafficPool[num].Reset();
			trafficCursor = num + 1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RegisterInput(int itemId, int count)
	{
		Interlocked.Add(ref inputRegister[itemId], count);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RegisterOutput(int itemId, int count)
	{
		Interlocked.Add(ref outputRegister[itemId], count);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RegisterInternal(int itemId, int count)
	{
		Interlocked.Add(ref internalRegister[itemId], count);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearRegisters()
	{
		Array.Clear(inputRegister, 0, 7200);
		Array.Clear(outputRegister, 0, 7200);
		Array.Clear(internalRegister, 0, 7200);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick(long time)
	{
		ClearRegisters();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AfterTick()
	{
		for (int i = 0; i < 7200; i++)
		{
			AddInputToTotalArray(i, inputRegister[i]);
			AddOutputToTotalArray(i, outputRegister[i]);
			AddInternelToTotalArray(i, internalRegister[i]);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
		PrepareTick(time);
		AfterTick();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ComputeTheMiddleLevel(int level)
	{
	}

	// The slot of the item's traffic stat, made when the item has none.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetTrafficStatIndex(int itemId)
	{
		int index = Array.IndexOf(itemIndices, itemId);
		if (index < 0)
		{
			CreateTrafficStat(itemId);
			index = trafficCursor - 1;
		}
		return index;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddInputToTotalArray(int itemId, int itemCount)
	{
		if (itemCount != 0)
		{
			trafficPool[GetTrafficStatIndex(itemId)].total[0] += itemCount;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddOutputToTotalArray(int itemId, int itemCount)
	{
		if (itemCount != 0)
		{
			trafficPool[GetTrafficStatIndex(itemId)].total[1] += itemCount;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddInternelToTotalArray(int itemId, int itemCount)
	{
		if (itemCount != 0)
		{
			trafficPool[GetTrafficStatIndex(itemId)].total[2] += itemCount;
		}
	}
}
