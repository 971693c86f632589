public class FactoryStorage
{
	// The storages by id.
	public StorageComponent[] storagePool = new StorageComponent[1];

	// The next storage id.
	public int storageCursor = 1;

	// A new storage of that many grids for the entity: its id, which the entity keeps.
	public int NewStorageComponent(PlanetFactory factory, int entityId, int size)
	{
		if (this.storageCursor == this.storagePool.Length)
		{
			System.Array.Resize(ref this.storagePool, this.storagePool.Length * 2);
		}
		int id = this.storageCursor++;
		this.storagePool[id] = new StorageComponent(size, false);
		this.storagePool[id].id = id;
		this.storagePool[id].entityId = entityId;
		factory.entityPool[entityId].storageId = id;
		return id;
	}

	// The storages' grids, by entity.
	public void Export(System.IO.BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.storageCursor);
		for (int i = 1; i < this.storageCursor; i++)
		{
			StorageComponent storage = this.storagePool[i];
			w.Write((storage != null && storage.id == i) ? storage.entityId : 0);
			if (storage != null && storage.id == i)
			{
				storage.Export(out byte[] data);
				w.Write(data.Length);
				w.Write(data);
			}
		}
	}

	// Read after the factory built its entities again: each entity's storage takes its grids.
	public void Import(System.IO.BinaryReader r, PlanetFactory factory)
	{
		r.ReadInt32();
		int count = r.ReadInt32();
		for (int i = 1; i < count; i++)
		{
			int entityId = r.ReadInt32();
			if (entityId > 0)
			{
				this.storagePool[factory.entityPool[entityId].storageId].Import(r.ReadBytes(r.ReadInt32()), out int gridCount);
			}
		}
	}

	// The tanks by id.
	public TankComponent[] tankPool = new TankComponent[1];

	public int tankCursor = 1;

	// A new tank that takes that much fluid for the entity: its id, which the entity keeps.
	public int NewTankComponent(PlanetFactory factory, int entityId, int fluidCapacity)
	{
		if (this.tankCursor == this.tankPool.Length)
		{
			System.Array.Resize(ref this.tankPool, this.tankPool.Length * 2);
		}
		int id = this.tankCursor++;
		this.tankPool[id].id = id;
		this.tankPool[id].entityId = entityId;
		this.tankPool[id].fluidCapacity = fluidCapacity;
		factory.entityPool[entityId].tankId = id;
		return id;
	}

	// The serving boxes of the factory's buildings by id: the storage each shows and its grid count.
	public FactoryStorage.ServingBox[] boxPool = new FactoryStorage.ServingBox[1];

	public struct ServingBox
	{
		public int storageId;

		public int capacity;
	}

	// The storage the goals look for the factory's ammo in (nothing in the game sets it).
	public StorageComponent storage;
}
