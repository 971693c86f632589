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

	// The factory system as the space skills sense the planet through it.
	public FactorySystem systemSense
	{
		get
		{
			return this.factorySystem;
		}
	}

	public PowerSystem powerSystem;

	public PlanetTransport transport;

	// The entities of this factory by entity ID, and the prefab descriptions its entities refer to by index.
	public EntityData[] entityPool;

	public PrefabDesc[] prefabDescPool;

	// The next entity id; slot 0 of the entity pool is never used.
	public int entityCursor = 1;

	// The couriers that carry items between this factory and the player's delivery package.
	public DeliveryPackage deliverPackage = new DeliveryPackage();

	// The entity enters the factory: its id, which it keeps in the entity pool.
	public int AddEntityData(EntityData entity)
	{
		if (this.entityPool == null)
		{
			this.entityPool = new EntityData[8];
		}
		if (this.entityCursor == this.entityPool.Length)
		{
			System.Array.Resize(ref this.entityPool, this.entityPool.Length * 2);
		}
		entity.id = this.entityCursor++;
		this.entityPool[entity.id] = entity;
		return entity.id;
	}

	/// <summary>
	/// The player takes up the items the inserter holds: those the package has room for, and the rest too where
	/// couriers may carry them to the delivery package (mask 1). Gives the count taken up.
	/// </summary>
	public int InserterTakeUpItemFromFactory(double time, ref InserterComponent inserter, sbyte mask)
	{
		Player player = this.gameData.mainPlayer;
		int taken = player.TryAddItemToPackage(inserter.itemId, inserter.stackCount, 0, true, inserter.entityId, true);
		if (mask > 0 && taken < inserter.stackCount && player.deliveryPackage != null)
		{
			int remainInc;
			taken += player.deliveryPackage.AddItem(inserter.itemId, inserter.stackCount - taken, 0, out remainInc);
		}
		inserter.stackCount -= taken;
		return taken;
	}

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
		this.factorySystem.factory = this;
		this.powerSystem = new PowerSystem();
		this.transport = new PlanetTransport();
		this.transport.Init(this);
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
