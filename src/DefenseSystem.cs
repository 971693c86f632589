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

	// The planet's field at the planet's index + 1.
	public PlanetATField[] fPool = new PlanetATField[0];
}
