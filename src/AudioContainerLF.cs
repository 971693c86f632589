public class AudioContainerLF
{
	public int poolCapacity;

	public int cursor;

	public AudioDataLF[] _datapool;

	public int[] recycleIds;

	public int recycleBegin;

	public int recycleEnd;

	// Room for the capacity's sounds; id 0 stays unused.
	public void Init(int capacity)
	{
		this.poolCapacity = capacity;
		this._datapool = new AudioDataLF[capacity];
		this.recycleIds = new int[capacity];
		this.cursor = 1;
		this.recycleBegin = 0;
		this.recycleEnd = 0;
	}

	// A sound of the object at the place: a freed id again, else the next one (the pool doubles when full).
	public int Alloc(int objId, EObjectType objType, VectorLF3 pos)
	{
		int id;
		if (this.recycleBegin != this.recycleEnd)
		{
			id = this.recycleIds[this.recycleBegin];
			this.recycleBegin = (this.recycleBegin + 1) % this.poolCapacity;
		}
		else
		{
			if (this.cursor == this.poolCapacity)
			{
				this.poolCapacity *= 2;
				System.Array.Resize(ref this._datapool, this.poolCapacity);
				this.recycleIds = new int[this.poolCapacity];
				this.recycleBegin = 0;
				this.recycleEnd = 0;
			}
			id = this.cursor++;
		}
		this._datapool[id] = new AudioDataLF { id = id, objId = objId, objType = (int)objType, upos = pos };
		return id;
	}

	public void Free(int id)
	{
		if (this._datapool[id].ausrc != null)
		{
			PoolManager.Release(this._datapool[id].ausrc.gameObject);
		}
		this._datapool[id] = default(AudioDataLF);
		this.recycleIds[this.recycleEnd] = id;
		this.recycleEnd = (this.recycleEnd + 1) % this.poolCapacity;
	}

	// No sound held: every id given out is freed.
	public bool Empty()
	{
		return (this.recycleEnd - this.recycleBegin + this.poolCapacity) % this.poolCapacity == this.cursor - 1;
	}

	public void Free()
	{
		this._datapool = null;
		this.recycleIds = null;
		this.poolCapacity = 0;
		this.cursor = 0;
		this.recycleBegin = 0;
		this.recycleEnd = 0;
	}
}
