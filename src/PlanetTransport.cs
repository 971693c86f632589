/// <summary>
/// The logistics of one planet's factory: its stations, by station id (slot 0 is never used).
/// </summary>
public class PlanetTransport
{
	public const int kInitCapacity = 4;

	public PlanetFactory factory;

	public StationComponent[] stationPool;

	public int stationCapacity;

	public int stationCursor;

	public void Init(PlanetFactory _factory)
	{
		this.factory = _factory;
		this.stationCapacity = PlanetTransport.kInitCapacity;
		this.stationPool = new StationComponent[this.stationCapacity];
		this.stationCursor = 1;
		this.dispenserCapacity = PlanetTransport.kInitCapacity;
		this.dispenserPool = new DispenserComponent[this.dispenserCapacity];
		this.dispenserCursor = 1;
	}

	// A new station for the entity of this factory: its id, which the entity keeps.
	public int NewStationComponent(int _entityId, int _pcId, bool _isStellar, bool _isCollector, bool _isVeinCollector)
	{
		if (this.stationCursor == this.stationCapacity)
		{
			this.stationCapacity *= 2;
			System.Array.Resize(ref this.stationPool, this.stationCapacity);
		}
		int id = this.stationCursor++;
		StationComponent station = new StationComponent();
		station.id = id;
		station.entityId = _entityId;
		station.planetId = this.factory.planetId;
		station.pcId = _pcId;
		station.isStellar = _isStellar;
		station.isCollector = _isCollector;
		station.isVeinCollector = _isVeinCollector;
		station.storage = new StationStore[_isVeinCollector ? 1 : (_isCollector ? 2 : 5)];
		this.stationPool[id] = station;
		this.factory.entityPool[_entityId].stationId = (ushort)id;
		if (_isStellar)
		{
			this.factory.gameData.galacticTransport.AddStationComponent(station.planetId, station);
		}
		return id;
	}

	// The stations' names and storage slots, by entity.
	public void Export(System.IO.BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.stationCursor);
		for (int i = 1; i < this.stationCursor; i++)
		{
			StationComponent station = this.stationPool[i];
			w.Write((station != null && station.id == i) ? station.entityId : 0);
			if (station != null && station.id == i)
			{
				w.Write(station.name ?? string.Empty);
				w.Write(station.storage.Length);
				for (int j = 0; j < station.storage.Length; j++)
				{
					w.Write(station.storage[j].itemId);
					w.Write(station.storage[j].count);
					w.Write(station.storage[j].inc);
					w.Write(station.storage[j].max);
					w.Write((int)station.storage[j].localLogic);
					w.Write((int)station.storage[j].remoteLogic);
				}
			}
		}
	}

	// Read after the factory built its entities again: each entity's station takes its name and slots.
	public void Import(System.IO.BinaryReader r)
	{
		r.ReadInt32();
		int count = r.ReadInt32();
		for (int i = 1; i < count; i++)
		{
			int entityId = r.ReadInt32();
			if (entityId > 0)
			{
				StationComponent station = this.stationPool[this.factory.entityPool[entityId].stationId];
				station.name = r.ReadString();
				station.storage = new StationStore[r.ReadInt32()];
				for (int j = 0; j < station.storage.Length; j++)
				{
					station.storage[j].itemId = r.ReadInt32();
					station.storage[j].count = r.ReadInt32();
					station.storage[j].inc = r.ReadInt32();
					station.storage[j].max = r.ReadInt32();
					station.storage[j].localLogic = (ELogisticStorage)r.ReadInt32();
					station.storage[j].remoteLogic = (ELogisticStorage)r.ReadInt32();
				}
			}
		}
	}

	public void Free()
	{
		this.factory = null;
		this.stationPool = null;
		this.stationCapacity = 0;
		this.stationCursor = 0;
		this.dispenserPool = null;
		this.dispenserCapacity = 0;
		this.dispenserCursor = 0;
	}

	// The dispensers, by dispenser id (slot 0 is never used).
	public DispenserComponent[] dispenserPool;

	public int dispenserCapacity;

	public int dispenserCursor;

	// A new dispenser for the entity of this factory, with its power consumer: its id, which the entity keeps.
	public int NewDispenserComponent(int _entityId, int _pcId, int _storageSize)
	{
		if (this.dispenserCursor == this.dispenserCapacity)
		{
			this.dispenserCapacity *= 2;
			System.Array.Resize(ref this.dispenserPool, this.dispenserCapacity);
		}
		int id = this.dispenserCursor++;
		DispenserComponent dispenser = new DispenserComponent();
		dispenser.id = id;
		dispenser.entityId = _entityId;
		dispenser.pcId = _pcId;
		dispenser.transport = this;
		dispenser._court.transport = this;
		dispenser.storage = new StorageComponent(_storageSize, false);
		this.dispenserPool[id] = dispenser;
		this.factory.entityPool[_entityId].dispenserId = id;
		this.RefreshDispenserTraffic(id);
		return id;
	}

	// The pairs of the dispensers are found anew: a dispenser that looks for a target to send its item to pairs
	// with each one of the same item that looks for one to fetch it from. The space
	// sector's transport hears that the dispenser's traffic changed.
	public void RefreshDispenserTraffic(int keyId)
	{
		System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
		System.Collections.Generic.List<int> packs = new System.Collections.Generic.List<int>();
		for (int i = 1; i < this.dispenserCursor; i++)
		{
			DispenserComponent a = this.dispenserPool[i];
			if (a == null)
			{
				continue;
			}
			ids.Clear();
			packs.Clear();
			for (int j = 1; j < this.dispenserCursor; j++)
			{
				DispenserComponent b = this.dispenserPool[j];
				if (b != null && j != i && a.itemId > 0 && a.itemId == b.itemId && a.needTarget != EDispenserTargetOp.None && b.needTarget != EDispenserTargetOp.None && a.needTarget != b.needTarget)
				{
					ids.Add(a.itemId);
					packs.Add(j);
				}
			}
			a.itemIds = ids.ToArray();
			a.itemPacks = packs.ToArray();
		}
		SpaceSector sector = this.factory.gameData.spaceSector;
		if (sector != null && sector.transport.onFactoryRefreshDispenserTraffic != null)
		{
			sector.transport.onFactoryRefreshDispenserTraffic(this.factory, keyId);
		}
	}
}
