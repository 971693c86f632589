public class CargoTraffic
{
	// The prefab description of the belts of this traffic.
	public PrefabDesc prefabDesc;

	// The ticks a space laser sweep takes to cross its arc.
	public int beltSpeed;

	// The game this traffic belongs to.
	public GameData gameData;

	// The belts and paths by id, the spraycoaters' logic state, and the item (0 for none) and spray level of each cargo slot.
	public BeltComponent[] beltPool = new BeltComponent[8];

	public CargoPath[] pathPool = new CargoPath[8];

	public ML_SpraycoaterComponent[] spraycoaterPool = new ML_SpraycoaterComponent[8];

	public int[] cargoItems = new int[8];

	public int[] cargoInc = new int[8];

	// The spraycoaters by id (slot 0 unused): the logic state of each lies in spraycoaterPool under the same id.
	public SpraycoaterComponent[] spraycoaters = new SpraycoaterComponent[8];

	public int spraycoaterCursor = 1;

	// A spraycoater for the entity, on no belt yet: its id, which the entity keeps.
	public int NewSpraycoaterComponent(PlanetFactory factory, int entityId)
	{
		if (this.spraycoaterCursor == this.spraycoaters.Length)
		{
			System.Array.Resize(ref this.spraycoaters, this.spraycoaters.Length * 2);
		}
		int id = this.spraycoaterCursor++;
		this.spraycoaters[id].id = id;
		this.spraycoaters[id].entityId = entityId;
		factory.entityPool[entityId].spraycoaterId = id;
		return id;
	}

	// Takes an unsprayed cargo off the slot: whether there was one, and its item.
	public bool ConsumeNeutralCargo(int index, out int itemId)
	{
		itemId = this.cargoItems[index];
		if (itemId == 0 || this.cargoInc[index] != 0)
		{
			itemId = 0;
			return false;
		}
		this.cargoItems[index] = 0;
		return true;
	}

	// The traffic monitors by id (slot 0 unused).
	public MonitorComponent[] monitorPool = new MonitorComponent[8];

	public int monitorCursor = 1;

	// A traffic monitor for the entity, on no belt yet: its id, which the entity keeps.
	public int NewMonitorComponent(PlanetFactory factory, int entityId)
	{
		if (this.monitorCursor == this.monitorPool.Length)
		{
			System.Array.Resize(ref this.monitorPool, this.monitorPool.Length * 2);
		}
		int id = this.monitorCursor++;
		this.monitorPool[id].id = id;
		this.monitorPool[id].entityId = entityId;
		factory.entityPool[entityId].monitorId = id;
		return id;
	}

	public int beltCursor = 1;

	// A belt of that speed for the entity, feeding no belt yet: its id, which the entity keeps.
	public int NewBeltComponent(PlanetFactory factory, int entityId, int speed)
	{
		if (this.beltCursor == this.beltPool.Length)
		{
			System.Array.Resize(ref this.beltPool, this.beltPool.Length * 2);
		}
		int id = this.beltCursor++;
		this.beltPool[id].id = id;
		this.beltPool[id].entityId = entityId;
		this.beltPool[id].speed = speed;
		factory.entityPool[entityId].beltId = id;
		return id;
	}

	// The side of a cell of the factory's grid.
	public const float kGridLength = 1f;
}
