// One entity of a factory: its ID, the IDs of the components it owns in the factory's systems (0 where it
// has none) and the traffic its belts belong to.
public struct EntityData
{
	public int id;

	// The item (building) the entity was built from.
	public int protoId;

	public int stationId;

	public int minerId;

	public int fractionatorId;

	public int spraycoaterId;

	public int powerConId;

	public int vaneId;

	public int pumpId;

	// Where the entity stands on its planet.
	public UnityEngine.Vector3 pos;

	public CargoTraffic cargoTraffic;

	// The entity of the factory is a miner or a fractionator.
	public static bool IsMinerOrFractionator(PlanetFactory factory, int entityId)
	{
		if (factory == null || factory.entityPool == null || entityId <= 0 || entityId >= factory.entityPool.Length)
		{
			return false;
		}
		EntityData entity = factory.entityPool[entityId];
		return entity.id == entityId && (entity.minerId > 0 || entity.fractionatorId > 0);
	}
}
