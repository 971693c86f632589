public class TrashSystem
{
	public GameData gameData;

	/// <summary>
	/// Slots 1..trashCursor-1 are the trash objects handed out so far (slot 0 is none); a slot with item 0 is free.
	/// </summary>
	public TrashObject[] trashObjPool;

	public int trashCursor;

	public TrashContainer container;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.trashObjPool = new TrashObject[64];
		this.trashCursor = 1;
		this.container = new TrashContainer();
		this.container.system = this;
	}

	// The items become a trash object in a free slot; the slot, 0 when every slot is taken.
	public int AddTrash(int itemId, int count, int inc)
	{
		int index = 1;
		while (index < this.trashCursor && this.trashObjPool[index].item != 0)
		{
			index++;
		}
		if (index >= this.trashObjPool.Length)
		{
			return 0;
		}
		if (index == this.trashCursor)
		{
			this.trashCursor++;
		}
		this.trashObjPool[index] = new TrashObject { item = itemId, itemCount = count, inc = inc };
		return index;
	}

	public void Free()
	{
		this.trashObjPool = null;
		this.trashCursor = 0;
		this.container = null;
		this.gameData = null;
	}
}
