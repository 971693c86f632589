/// <summary>
/// The factory of one planet: the planet it stands on, its place in the game's factory pool and the
/// systems that run its buildings.
/// </summary>
public class PlanetFactory
{
	public GameData gameData;

	public PlanetData planet;

	public EnemyDFGroundSystem enemySystem;

	/// <summary>
	/// The place of this factory in GameData.factories.
	/// </summary>
	public int index;

	/// <summary>
	/// Whether the production statistics count this factory.
	/// </summary>
	public bool factoryStatActive;

	/// <summary>
	/// Item amounts held in the storages of this factory's buildings; made on first use.
	/// </summary>
	public ItemCountStorage entityStorage
	{
		get { return this._entityStorage ?? (this._entityStorage = new ItemCountStorage()); }
	}

	private ItemCountStorage _entityStorage;

	public FactorySystem factorySystem;

	public PowerSystem powerSystem;

	public PlanetTransport transport;

	// The entities of this factory by entity ID, and the prefab descriptions its entities refer to by index.
	public EntityData[] entityPool;

	public PrefabDesc[] prefabDescPool;

	// The next entity ID never used (IDs start at 1), and the IDs freed for reuse.
	public int entityCursor;

	public int[] entityRecycle;

	public int entityRecycleCursor;

	// The reformed ground of the planet: its type over the planet's grid.
	public PlatformSystem platformSystem;

	public int planetId
	{
		get
		{
			return (this.planet != null) ? this.planet.id : 0;
		}
	}

	public void Init(GameData _gameData, PlanetData _planet, int _index)
	{
		this.gameData = _gameData;
		this.planet = _planet;
		this.index = _index;
		this.factoryStatActive = true;
		this.factorySystem = new FactorySystem();
		this.powerSystem = new PowerSystem();
		this.transport = new PlanetTransport();
		this.transport.Init(this);
		this.entityPool = new EntityData[64];
		this.entityRecycle = new int[64];
		this.entityCursor = 1;
		this.entityRecycleCursor = 0;
		this.platformSystem = new PlatformSystem(this);
	}

	// Puts the entity into the pool under a free ID (a recycled one first) and gives the ID.
	public int AddEntityData(EntityData entity)
	{
		int id;
		if (this.entityRecycleCursor > 0)
		{
			id = this.entityRecycle[--this.entityRecycleCursor];
		}
		else
		{
			id = this.entityCursor++;
			if (id >= this.entityPool.Length)
			{
				System.Array.Resize<EntityData>(ref this.entityPool, this.entityPool.Length * 2);
				System.Array.Resize<int>(ref this.entityRecycle, this.entityPool.Length);
			}
		}
		entity.id = id;
		this.entityPool[id] = entity;
		return id;
	}

	// Takes the entity out of the pool; its ID is free for the next one.
	public void RemoveEntityData(int id)
	{
		if (id <= 0 || id >= this.entityCursor || this.entityPool[id].id != id)
		{
			return;
		}
		this.entityPool[id] = default(EntityData);
		this.entityRecycle[this.entityRecycleCursor++] = id;
	}

	public void Free()
	{
		this.factorySystem = null;
		this.powerSystem = null;
		if (this.transport != null)
		{
			this.transport.Free();
		}
		this.transport = null;
		this.planet = null;
		this.gameData = null;
	}
}
