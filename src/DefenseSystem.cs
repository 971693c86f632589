/// <summary>
/// The defense of a planet's factory: its turrets and field generators (the turret and field generator windows
/// and the defense renderer hold it).
/// </summary>
public class DefenseSystem
{
	public PlanetFactory factory;

	// The turrets of the factory by turret id.
	public DataPool<TurretComponent> turrets = new DataPool<TurretComponent>();

	// A turret for the entity; the entity holds its id.
	public int NewTurretComponent(int entityId, ETurretType type)
	{
		int id = this.turrets.Alloc().id;
		this.turrets.buffer[id].entityId = entityId;
		this.turrets.buffer[id].type = type;
		this.factory.entityPool[entityId].turretId = (ushort)id;
		return id;
	}

	// The game the factory belongs to.
	public GameData gameData
	{
		get
		{
			return this.factory.gameData;
		}
	}

	// The field generators by id (id 0 unused), and the planet's field at the planet's index + 1.
	public FieldGeneratorComponent[] fGenPool = new FieldGeneratorComponent[1];

	public PlanetATField[] fPool = new PlanetATField[0];

	// A field generator for the entity, charging through a power consumer of its own; its capacity adds to the
	// planet's field. The entity holds its id.
	public int NewFieldGeneratorComponent(int entityId, FieldGeneratorDesc desc)
	{
		int id = this.fGenPool.Length;
		System.Array.Resize(ref this.fGenPool, id + 1);
		FieldGeneratorComponent fGen = new FieldGeneratorComponent();
		fGen.id = id;
		fGen.entityId = entityId;
		fGen.pcId = this.factory.powerSystem.NewConsumerComponent(this.factory, entityId, desc.energyRequire0);
		this.fGenPool[id] = fGen;
		int fieldIndex = this.factory.planet.index + 1;
		if (this.fPool.Length <= fieldIndex)
		{
			System.Array.Resize(ref this.fPool, fieldIndex + 1);
		}
		if (this.fPool[fieldIndex] == null)
		{
			this.fPool[fieldIndex] = new PlanetATField();
		}
		this.fPool[fieldIndex].energyCap += desc.energyCapacity;
		this.factory.entityPool[entityId].fieldGenId = id;
		return id;
	}

	// The storage the goals look for the turrets' ammo in (nothing in the game sets it).
	public StorageComponent storage;

	// The lasers of the factory's fighters, by fighter kind.
	public MechaLaserContainer[] fighterContainers = new MechaLaserContainer[0];
}
