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

	// The signs of the entities, whether each needs power, and the bills that the detail functions count
	// by sign icon: entities and the power of their networks.
	public SignData[] entitySignPool;

	public bool[] entityNeedsPower;

	public long[] analysisStatBills = new long[16];

	public long[] powerStatBills = new long[16];

	public EnemyPool enemyPool = new EnemyPool();

	// The connections of the entities, 16 slots each: the object a slot leads to, and that object's slot
	// (plus 16 where the slot is an output).
	public int[] entityConnPool;

	public int[] entityConnSlotPool;

	// The connection of an entity's slot: output1 is the object it leads to, output2 that object's slot.
	public PrebuildData ReadObjectConn(int entityId, int slot, out bool isOutput, out int otherSlot)
	{
		PrebuildData conn = default(PrebuildData);
		int index = entityId * 16 + slot;
		int slotValue = 0;
		if (this.entityConnPool != null && index < this.entityConnPool.Length)
		{
			conn.output1 = this.entityConnPool[index];
			slotValue = this.entityConnSlotPool[index];
		}
		isOutput = slotValue >= 16;
		otherSlot = slotValue & 15;
		conn.output2 = otherSlot;
		return conn;
	}

	public void WriteObjectConn(int entityId, int slot, bool isOutput, int otherObjId, int otherSlot)
	{
		int index = entityId * 16 + slot;
		if (this.entityConnPool == null || index >= this.entityConnPool.Length)
		{
			System.Array.Resize(ref this.entityConnPool, (entityId + 1) * 16);
			System.Array.Resize(ref this.entityConnSlotPool, (entityId + 1) * 16);
		}
		this.entityConnPool[index] = otherObjId;
		this.entityConnSlotPool[index] = (otherSlot & 15) + (isOutput ? 16 : 0);
	}
}
