using System.Collections.Generic;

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

	// The belts of the factory, and the digital system with its speakers, extra infos and markers.
	public CargoTraffic cargoTraffic;

	public DigitalSystem digitalSystem;

	// The turrets and field generators of the factory.
	public DefenseSystem defenseSystem;

	// The game's galactic transport, which the planet's interstellar stations join.
	public GalacticTransport galacticTransport => this.gameData.galacticTransport;

	// The sketch of the planet's vein spots; nothing in the game makes it.
	public VeinSpotsSketch veinSpotsSketch;

	/// <summary>
	/// The audio a speaker plays for its tone and octave (tone * 10 + octave); the build's audio set holds none.
	/// </summary>
	public static short[] instrument2MIDITable = new short[1000];

	// The entities of this factory by entity ID, and the prefab descriptions its entities refer to by index.
	public EntityData[] entityPool;

	public PrefabDesc[] prefabDescPool;

	// The next entity ID never used (IDs start at 1), and the IDs freed for reuse.
	public int entityCursor;

	public int[] entityRecycle;

	public int entityRecycleCursor;

	// The reformed ground of the planet: its type over the planet's grid.
	public PlatformSystem platformSystem;

	// The couriers that carry items between this factory and the player's delivery package.
	public DeliveryPackage deliverPackage = new DeliveryPackage();

	// The storages of the factory's buildings (the mecha's logistic storage among them).
	public FactoryStorage factoryStorage = new FactoryStorage();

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

	// The veins of its planet, and their groups.
	public VeinData[] veinPool
	{
		get
		{
			return this.planet.veinPool;
		}
	}

	public VeinGroup[] veinGroups = new VeinGroup[0];

	// The interstellar stations of the planet (by id) that keep the item supply or demand it remotely, as the kind
	// says (what a route entry sets on both ends of its route); the other arguments are the route entries' fixed
	// values, which the stations don't keep.
	public void SetPilerConfig(int planetId, EStorageType storageType, ELogisticStorage kind, int itemId, int max, int min, bool arg6, bool arg7)
	{
		PlanetData planetData = this.gameData.galaxy.PlanetById(planetId);
		if (planetData == null || planetData.factory == null)
		{
			return;
		}
		PlanetTransport planetTransport = planetData.factory.transport;
		for (int i = 1; i < planetTransport.stationCursor; i++)
		{
			StationComponent station = planetTransport.stationPool[i];
			if (station == null || station.id != i || !station.isStellar)
			{
				continue;
			}
			for (int j = 0; j < station.storage.Length; j++)
			{
				if (station.storage[j].itemId == itemId)
				{
					station.storage[j].remoteLogic = kind;
				}
			}
		}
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
		this.cargoTraffic = new CargoTraffic();
		this.cargoTraffic.gameData = _gameData;
		this.defenseSystem = new DefenseSystem();
		this.defenseSystem.factory = this;
		this.digitalSystem = new DigitalSystem();
		this.digitalSystem.planet = _planet;
		this.digitalSystem.factory = this;
		this.digitalSystem.traffic = this.cargoTraffic;
		this.digitalSystem.SetSpeakerCapacity(64);
		this.digitalSystem.speakerRecycle = new int[64];
		this.digitalSystem.extraInfoes = new ObjectPool<ExtraInfoComponent>();
		this.digitalSystem.markers = new ObjectPool<MarkerComponent>();
		this.entityPool = new EntityData[64];
		this.entitySignPool = new SignData[64];
		this.entityNeedsPower = new bool[64];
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
				System.Array.Resize<SignData>(ref this.entitySignPool, this.entityPool.Length);
				System.Array.Resize<bool>(ref this.entityNeedsPower, this.entityPool.Length);
				System.Array.Resize<int>(ref this.entityRecycle, this.entityPool.Length);
			}
		}
		entity.id = id;
		this.entityPool[id] = entity;
		if (this.planet != null)
		{
			this.planet.physics.AddEntityCollider(id);
		}
		return id;
	}

	// The entity gets the components its prefab describes, each from its system: a power node, an assembler,
	// a power consumer.
	public void CreateEntityLogicComponents(int entityId, PrefabDesc desc)
	{
		if (desc.isPowerNode)
		{
			this.powerSystem.NewNodeComponent(this, entityId);
		}
		if (desc.isAssembler)
		{
			this.factorySystem.NewAssemblerComponent(entityId);
		}
		if (desc.isPowerConsumer)
		{
			this.powerSystem.NewConsumerComponent(this, entityId, desc.workEnergyPerTick);
		}
		if (desc.isStorage)
		{
			this.factoryStorage.NewStorageComponent(this, entityId, desc.storageSize);
		}
		if (desc.isPowerGen)
		{
			int genId = this.powerSystem.NewGeneratorComponent(this, entityId);
			this.powerSystem.genPool[genId].genEnergyPerTick = desc.genEnergyPerTick;
		}
		if (desc.isBelt)
		{
			this.cargoTraffic.NewBeltComponent(this, entityId, desc.beltSpeed);
		}
		if (desc.isStation)
		{
			this.transport.NewStationComponent(entityId, this.entityPool[entityId].powerConId, false, false, false);
		}
		if (desc.isFractionator)
		{
			this.factorySystem.NewFractionatorComponent(entityId);
		}
		if (desc.isSpraycoater)
		{
			this.cargoTraffic.NewSpraycoaterComponent(this, entityId);
		}
		if (desc.isMonitor)
		{
			this.cargoTraffic.NewMonitorComponent(this, entityId);
		}
		if (desc.isLab)
		{
			this.factorySystem.NewLabComponent(entityId);
		}
		if (desc.isTank)
		{
			this.factoryStorage.NewTankComponent(this, entityId, desc.fluidStorageCount);
		}
		if (desc.minerType != EMinerType.None)
		{
			this.factorySystem.NewMinerComponent(entityId, desc.minerType);
		}
	}

	// Takes the entity out of the pool; its ID is free for the next one.
	public void RemoveEntityData(int id)
	{
		if (id <= 0 || id >= this.entityCursor || this.entityPool[id].id != id)
		{
			return;
		}
		if (this.planet != null)
		{
			this.planet.physics.RemoveEntityCollider(id);
		}
		this.entityPool[id] = default(EntityData);
		this.entityRecycle[this.entityRecycleCursor++] = id;
	}

	// The buildings: each entity's item and pose (0 for a free id), then the state of their components, system by system.
	public void Export(System.IO.BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.entityCursor);
		for (int i = 1; i < this.entityCursor; i++)
		{
			EntityData entity = this.entityPool[i];
			w.Write((entity.id == i) ? entity.protoId : 0);
			if (entity.id == i)
			{
				w.Write(entity.pos.x);
				w.Write(entity.pos.y);
				w.Write(entity.pos.z);
				w.Write(entity.rot.x);
				w.Write(entity.rot.y);
				w.Write(entity.rot.z);
				w.Write(entity.rot.w);
			}
		}
		this.factorySystem.Export(w);
		this.powerSystem.Export(w);
		this.transport.Export(w);
		this.factoryStorage.Export(w);
	}

	// Each entity is built again under its id with the components its prefab names, as the build tool builds it
	// (the free ids are freed again after); then the systems give the components their state.
	public void Import(System.IO.BinaryReader r)
	{
		r.ReadInt32();
		int cursor = r.ReadInt32();
		List<int> freeIds = new List<int>();
		for (int i = 1; i < cursor; i++)
		{
			EntityData entity = default(EntityData);
			entity.protoId = r.ReadInt32();
			if (entity.protoId > 0)
			{
				entity.pos = new UnityEngine.Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				entity.rot = new UnityEngine.Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
			}
			int id = this.AddEntityData(entity);
			if (entity.protoId > 0)
			{
				this.CreateEntityLogicComponents(id, LDB.items.Select(entity.protoId).prefabDesc);
			}
			else
			{
				freeIds.Add(id);
			}
		}
		foreach (int id in freeIds)
		{
			this.RemoveEntityData(id);
		}
		this.factorySystem.Import(r);
		this.powerSystem.Import(r, this);
		this.transport.Import(r);
		this.factoryStorage.Import(r, this);
	}

	// The vegetation of the planet and the cluster filter it is shown with.
	public VegeSystem vegeSystem = new VegeSystem();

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

	// The next free id of the factory's enemy records.
	public int enemyCursor = 1;

	// The enemy leaves the factory: its record is cleared.
	public void RemoveEnemyWithComponents(int id)
	{
		this.enemyPool[id] = default(EnemyData);
	}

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

	// The energy factor of the planet's field: the count of field generators that charge it.
	public int CalcEnergyFactor(ref PlanetATField field)
	{
		int count = 0;
		FieldGeneratorComponent[] fGenPool = this.defenseSystem.fGenPool;
		for (int i = 1; i < fGenPool.Length; i++)
		{
			if (fGenPool[i] != null && fGenPool[i].id == i)
			{
				count++;
			}
		}
		return count;
	}

	// A serving box's content is set from the storage shown in a window.
	public void AlterServingStorageContent(int servingBoxId, StorageComponent storage)
	{
		int storageId = this.factoryStorage.boxPool[servingBoxId].storageId;
		if (storageId > 0 && storage != null)
		{
			this.factoryStorage.storagePool[storageId] = storage;
		}
	}

	// The entities in use.
	public int entityCount => this.entityCursor - 1 - this.entityRecycleCursor;

	// The enemies on the planet; nothing in the game sets it.
	public int enemyCount;

	// The factory's clock: the game's tick.
	public uint entityTime
	{
		get { return (uint)GameMain.gameTick; }
	}

	// What each entity needs: GameHistoryData.number_of_vec_star values an entity, as many as the entity pool holds.
	public uint[] entityNeeds
	{
		get
		{
			int length = this.entityPool.Length * GameHistoryData.number_of_vec_star;
			if (this._entityNeeds == null || this._entityNeeds.Length < length)
			{
				System.Array.Resize<uint>(ref this._entityNeeds, length);
			}
			return this._entityNeeds;
		}
	}

	private uint[] _entityNeeds;

	// The surface grid of the factory's planet.
	public PlanetAuxData planetAux
	{
		get
		{
			return this.planet.aux;
		}
	}

	// The record joins the factory's enemies under the next free id, which it returns.
	public int AddEnemyData(EnemyData enemy)
	{
		int id = this.enemyCursor++;
		if (id >= this.enemyPool.buffer.Length)
		{
			System.Array.Resize(ref this.enemyPool.buffer, this.enemyPool.buffer.Length * 2);
		}
		enemy.id = id;
		this.enemyPool[id] = enemy;
		this.enemyCount++;
		return id;
	}

	// Takes up to count items from a slot of the object (kind << 16 | id; a dispenser: slot 0 its storage, slot
	// k + 1 its hold-up slot k): more gives how many more than the count were taken (fewer: negative).
	public void PickFrom(int objId, int index, int count, out int more)
	{
		more = 0;
		if ((objId >> 16) != (int)ObjectType.Dispenser)
		{
			return;
		}
		DispenserComponent dispenser = this.transport.dispenserPool[objId & 0xFFFF];
		int itemId = 0;
		more = ((index == 0) ? dispenser.storage.TakeTailItems(ref itemId, count) : dispenser.holdupPackage[index - 1].TakeTailItems(ref itemId, count)) - count;
	}

	// The object the factory's effects are shown under (none: the scene's root); nothing sets it.
	public UnityEngine.Transform transform;
}
