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
		return (id, this.cursor);
	}

	public void Remove(int id)
	{
		this.buffer[id].Reset();
		if (this.recycleCursor == this.recycleIds.Length)
		{
			Array.Resize(ref this.recycleIds, this.recycleIds.Length * 2);
		}
		this.recycleIds[this.recycleCursor++] = id;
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
