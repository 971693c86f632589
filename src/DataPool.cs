using System;

/// <summary>
/// A pool of plain pooled records addressed by id: freed ids are handed out again before the end
/// of the array advances. Alloc returns the new id and the cursor (one past the highest id in use).
/// </summary>
public class DataPool<T> where T : struct, IPoolElement
{
	public T[] buffer = new T[8];

	public int cursor = 1;

	public int[] recycleIds = new int[8];

	public int recycleCursor;

	public (int id, int cursor) Alloc()
	{
		int id;
		if (this.recycleCursor > 0)
		{
			id = this.recycleIds[--this.recycleCursor];
		}
		else
		{
			if (this.cursor == this.buffer.Length)
			{
				Array.Resize(ref this.buffer, this.buffer.Length * 2);
			}
			id = this.cursor++;
		}
		this.buffer[id].ID = id;
		this.count++;
		return (id, this.cursor);
	}

	public void Remove(int id)
	{
		this.buffer[id].Reset();
		this.count--;
		if (this.recycleCursor == this.recycleIds.Length)
		{
			Array.Resize(ref this.recycleIds, this.recycleIds.Length * 2);
		}
		this.recycleIds[this.recycleCursor++] = id;
	}

	// The records, under the name the sound holders read them by; the count of those in use.
	public T[] dataPool
	{
		get
		{
			return this.buffer;
		}
	}

	public int count;

	// The pool starts empty with room for the capacity.
	public void Init(int capacity)
	{
		this.buffer = new T[capacity];
		this.cursor = 1;
		this.recycleCursor = 0;
		this.count = 0;
	}

	// A new record on top of the pool: its id.
	public int Top()
	{
		return this.Alloc().id;
	}

	// The record with the id.
	public ref T this[int id]
	{
		get
		{
			return ref this.buffer[id];
		}
	}
}
