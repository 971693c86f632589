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
		factory.entityPool[entityId].powerGenId = id;
		return id;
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

	// Consumers by id; slot 0 is never used.
	public PowerConsumerComponent[] consumerPool = new PowerConsumerComponent[PowerSystem.kInitCapacity];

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

	// The networks the detail functions count, by sign icon.
	public PowerNetwork[] networkServes;
}
