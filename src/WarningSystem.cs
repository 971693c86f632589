// The warnings the game holds, by id (slot 0 unused; a slot whose id is 0 is free). Each tick a building of
// a factory whose power consumer is on no network (PowerConsumerComponent.GetRequiredEnergy: no coverage)
// holds a warning, which goes when the building has power again or is taken away.
public class WarningSystem
{
	// The signal of a building without power (the signal set's "Warning").
	public const int kNoPowerSignalId = 401;

	public GameData gameData;

	public WarningData[] warningPool;

	public int warningCursor;

	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.warningPool = new WarningData[16];
		this.warningCursor = 1;
	}

	public void Free()
	{
		this.warningPool = null;
		this.warningCursor = 0;
		this.gameData = null;
	}

	// The warning of the object of the factory with the signal: its id, 0 for none.
	public int FindWarning(int factoryId, int objectId, int signalId)
	{
		for (int i = 1; i < this.warningCursor; i++)
		{
			WarningData w = this.warningPool[i];
			if (w.id == i && w.factoryId == factoryId && w.objectId == objectId && w.signalId == signalId)
			{
				return i;
			}
		}
		return 0;
	}

	// A new warning in a free slot: its id.
	public int NewWarningData(int factoryId, int objectId, int signalId)
	{
		int id = 1;
		while (id < this.warningCursor && this.warningPool[id].id != 0)
		{
			id++;
		}
		if (id == this.warningCursor)
		{
			if (id == this.warningPool.Length)
			{
				System.Array.Resize(ref this.warningPool, this.warningPool.Length * 2);
			}
			this.warningCursor++;
		}
		this.warningPool[id] = new WarningData { id = id, factoryId = factoryId, objectId = objectId, signalId = signalId };
		return id;
	}

	public void RemoveWarningData(int id)
	{
		if (id > 0 && id < this.warningCursor)
		{
			this.warningPool[id] = default(WarningData);
		}
	}

	public void GameTick(long time)
	{
		for (int i = 0; i < this.gameData.factoryCount; i++)
		{
			PlanetFactory factory = this.gameData.factories[i];
			PowerSystem power = factory?.powerSystem;
			if (power == null)
			{
				continue;
			}
			for (int c = 1; c < power.consumerCursor; c++)
			{
				PowerConsumerComponent consumer = power.consumerPool[c];
				if (consumer.id != c)
				{
					continue;
				}
				int id = this.FindWarning(factory.index, consumer.entityId, kNoPowerSignalId);
				// The consumer of a building taken away (its entity's id may be another building's by now): the
				// building's warning goes with it.
				if (factory.entityPool[consumer.entityId].powerConId != c)
				{
					if (factory.entityPool[consumer.entityId].id == 0)
					{
						this.RemoveWarningData(id);
					}
					continue;
				}
				int coverage, energy;
				consumer.GetRequiredEnergy(out coverage, out energy);
				if (coverage == 0 && id == 0)
				{
					id = this.NewWarningData(factory.index, consumer.entityId, kNoPowerSignalId);
					this.warningPool[id].astroId = factory.planetId;
					this.warningPool[id].localPos = factory.entityPool[consumer.entityId].pos;
				}
				else if (coverage != 0 && id != 0)
				{
					this.RemoveWarningData(id);
				}
			}
		}
	}

	// What raises the warnings (the swarm's action among them), and whether the warning sign must be prepared.
	public object[] activators = new object[0];

	public bool prepareSignRequired;
}
