public class PowerSystem
{
	public const int kInitCapacity = 8;

	// Generators by id; slot 0 is never used and a slot whose id is 0 is free.
	public PowerGeneratorComponent[] genPool;

	// The next generator id.
	public int genCursor = 1;

	// A new generator for the entity: its id, which the entity keeps.
	public int NewGeneratorComponent(PlanetFactory factory, int entityId)
	{
		if (this.genCursor == this.genPool.Length)
		{
			System.Array.Resize(ref this.genPool, this.genPool.Length * 2);
			for (int i = this.genCursor; i < this.genPool.Length; i++)
			{
				this.genPool[i] = new PowerGeneratorComponent();
			}
		}
		int id = this.genCursor++;
		this.genPool[id].id = id;
		this.genPool[id].entityId = entityId;
		factory.entityPool[entityId].powerGenId = id;
		return id;
	}

	// The generators' fuel and products, by entity.
	public void Export(System.IO.BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.genCursor);
		for (int i = 1; i < this.genCursor; i++)
		{
			w.Write((this.genPool[i].id == i) ? this.genPool[i].entityId : 0);
			w.Write(this.genPool[i].fuelId);
			w.Write(this.genPool[i].fuelHeat);
			w.Write(this.genPool[i].productId);
			w.Write(this.genPool[i].productCount);
		}
	}

	// Read after the factory built its entities again: each entity's generator takes its state.
	public void Import(System.IO.BinaryReader r, PlanetFactory factory)
	{
		r.ReadInt32();
		int count = r.ReadInt32();
		for (int i = 1; i < count; i++)
		{
			int entityId = r.ReadInt32();
			int fuelId = r.ReadInt32();
			long fuelHeat = r.ReadInt64();
			int productId = r.ReadInt32();
			int productCount = r.ReadInt32();
			if (entityId > 0)
			{
				PowerGeneratorComponent gen = this.genPool[factory.entityPool[entityId].powerGenId];
				gen.fuelId = fuelId;
				gen.fuelHeat = fuelHeat;
				gen.productId = productId;
				gen.productCount = productCount;
			}
		}
	}

	// Power exchangers by id; slot 0 is never used and a slot whose id is 0 is free.
	public PowerExchangerComponent[] excPool;

	public int excCursor = 1;

	// A new exchanger for the entity, holding the empty and full items given: its id, which the entity keeps.
	public int NewExchangerComponent(PlanetFactory factory, int entityId, int emptyId, int fullId)
	{
		if (this.excCursor == this.excPool.Length)
		{
			System.Array.Resize(ref this.excPool, this.excPool.Length * 2);
			for (int i = this.excCursor; i < this.excPool.Length; i++)
			{
				this.excPool[i] = new PowerExchangerComponent();
			}
		}
		int id = this.excCursor++;
		this.excPool[id].id = id;
		this.excPool[id].entityId = entityId;
		this.excPool[id].emptyId = emptyId;
		this.excPool[id].fullId = fullId;
		factory.entityPool[entityId].powerExcId = id;
		return id;
	}

	public PowerSystem()
	{
		this.genPool = new PowerGeneratorComponent[PowerSystem.kInitCapacity];
		for (int i = 0; i < this.genPool.Length; i++)
		{
			this.genPool[i] = new PowerGeneratorComponent();
		}
		this.excPool = new PowerExchangerComponent[PowerSystem.kInitCapacity];
		for (int i = 0; i < this.excPool.Length; i++)
		{
			this.excPool[i] = new PowerExchangerComponent();
		}
		this.networkServes = new PowerNetwork[16];
		for (int i = 0; i < this.networkServes.Length; i++)
		{
			this.networkServes[i] = new PowerNetwork();
		}
	}

	// The power networks by network id.
	public PowerNetwork[] netPool = new PowerNetwork[8];

	// The networks the detail functions count, by sign icon.
	public PowerNetwork[] networkServes;

	// Consumers by id, as the generators.
	public PowerConsumerComponent[] consumerPool = PowerSystem.NewPool<PowerConsumerComponent>();

	public int consumerCursor = 1;

	// A new consumer for the entity: its id, which the entity keeps.
	public int NewConsumerComponent(PlanetFactory factory, int entityId, long requiredEnergy)
	{
		PowerSystem.Grow(ref this.consumerPool, this.consumerCursor);
		int id = this.consumerCursor++;
		this.consumerPool[id].id = id;
		this.consumerPool[id].entityId = entityId;
		this.consumerPool[id].requiredEnergy = requiredEnergy;
		factory.entityPool[entityId].powerConId = id;
		return id;
	}

	// Nodes by id, as the generators.
	public PowerNodeComponent[] nodePool = PowerSystem.NewPool<PowerNodeComponent>();

	public int nodeCursor = 1;

	// A new node for the entity: its id, which the entity keeps.
	public int NewNodeComponent(PlanetFactory factory, int entityId)
	{
		PowerSystem.Grow(ref this.nodePool, this.nodeCursor);
		int id = this.nodeCursor++;
		this.nodePool[id].id = id;
		this.nodePool[id].entityId = entityId;
		factory.entityPool[entityId].powerNodeId = id;
		return id;
	}

	// Accumulators by id, as the generators.
	public PowerAccumulatorComponent[] accPool = PowerSystem.NewPool<PowerAccumulatorComponent>();

	public int accCursor = 1;

	// A new accumulator for the entity, charged through its consumer and discharged through its generator: its
	// id, which the entity keeps.
	public int NewAccumulatorComponent(PlanetFactory factory, int entityId, long maxEnergy)
	{
		PowerSystem.Grow(ref this.accPool, this.accCursor);
		int id = this.accCursor++;
		PowerAccumulatorComponent acc = this.accPool[id];
		acc.id = id;
		acc.entityId = entityId;
		acc.maxEnergy = maxEnergy;
		acc.name = LDB.items.Select(factory.entityPool[entityId].protoId)?.name;
		acc.pcId = this.NewConsumerComponent(factory, entityId, 0L);
		acc.gid = this.NewGeneratorComponent(factory, entityId);
		factory.entityPool[entityId].powerAccId = id;
		return id;
	}

	static T[] NewPool<T>() where T : new()
	{
		T[] pool = new T[PowerSystem.kInitCapacity];
		PowerSystem.Grow(ref pool, 0);
		return pool;
	}

	// The pool doubles when the cursor reaches its end; its empty slots are filled.
	static void Grow<T>(ref T[] pool, int cursor) where T : new()
	{
		int from = 0;
		if (cursor == pool.Length)
		{
			from = pool.Length;
			System.Array.Resize(ref pool, pool.Length * 2);
		}
		for (int i = from; i < pool.Length; i++)
		{
			if (pool[i] == null)
			{
				pool[i] = new T();
			}
		}
	}
}
