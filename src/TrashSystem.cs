public class TrashSystem
{
	public GameData gameData;

	/// <summary>
	/// Slots 0..trashCursor-1 are the trash objects handed out so far; a slot with item 0 is free.
	/// </summary>
	public TrashObject[] trashObjPool;

	public int trashCursor;

	public TrashContainer container;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.trashObjPool = new TrashObject[64];
		this.trashCursor = 0;
		this.container = new TrashContainer();
		this.container.system = this;
	}

	public void Free()
	{
		this.trashObjPool = null;
		this.trashCursor = 0;
		this.container = null;
		this.gameData = null;
	}
}
