// One entity of a factory: its ID, the IDs of the components it owns in the factory's systems (0 where it
// has none) and the traffic its belts belong to.
public struct EntityData
{
	public int id;
	public int inserterId;
	public int powerGenId;
	public int powerExcId;

	// The item (building) the entity was built from, and where it stands on the planet.
	public int protoId;

	public UnityEngine.Vector3 pos;

	public UnityEngine.Quaternion rot;

	// The pose in the planet's frame, as the building components read it.
	public UnityEngine.Vector3 localPosition => this.pos;

	public UnityEngine.Quaternion localRotation => this.rot;

	public ushort stationId;

	public int minerId;

	public int fractionatorId;

	public int spraycoaterId;

	// Its belt in the cargo traffic.
	public int beltId;

	// Its traffic monitor in the cargo traffic.
	public int monitorId;

	public int powerConId;

	// Its power node and its assembler.
	public int powerNodeId;

	public int assemblerId;

	public int vaneId;

	public int pumpId;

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

	// Its turret, and its power components: consumer, accumulator (with the accumulators it links), and the
	// network they belong to.
	public ushort turretId;

	public int powerAccId;

	public int[] powerAccIds;

	public int powerNetId;

	// Its field generator.
	public int fieldGenId;

	// Its ejector.
	public int ejectorId;

	// Its dispenser, and the serving box it holds.
	public int dispenserId;

	public int servingBoxId;

	// Its storage in the factory's storage.
	public int storageId;

	// Its lab.
	public int labId;

	// Its tank in the factory's storage.
	public int tankId;
}
