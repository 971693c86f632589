/// <summary>
/// One logistics station of a factory: its ids, the planet it stands on, its kind and the name the player gave it.
/// </summary>
public class StationComponent
{
	// Its id in the planet's transport, and in the galaxy's where it is interstellar (0 where not).
	public int id;

	public int gid;

	// The surface grid of the planet it stands on.
	public PlanetAuxData planetAux;

	public int entityId;

	public int planetId;

	// Its power consumer.
	public int pcId;

	public bool isStellar;

	public bool isCollector;

	public bool isVeinCollector;

	public string name;

	// The ships the station has out at work.
	public ShipData[] workShipDatas = new ShipData[0];

	// Its storage slots (five for a station, fewer for a collector).
	public StationStore[] storage = new StationStore[0];

	// The docks of its ships, the first shipDockCursor of them in use.
	public ShipDock[] shipDocks = new ShipDock[0];

	public int shipDockCursor;

	// The station it is paired with for interstellar transport (none: null).
	public StationComponent otherStationComponent;

	// Its drones and ships, at home and out at work, and its warpers.
	public int idleDroneCount;

	public int workDroneCount;

	public int idleShipCount;

	public int workShipCount;

	public int warperCount;

	public int totalDroneCount
	{
		get
		{
			return this.idleDroneCount + this.workDroneCount;
		}
	}

	public int totalShipCount
	{
		get
		{
			return this.idleShipCount + this.workShipCount;
		}
	}

	// The warpers at rest and at work (nothing in the build moves them) and the station's needs.
	public int idleWarperCount;

	public int workWarperCount;

	public int[] needs = new int[0];

	// A storage slot of the station.
	public StationStore this[int index]
	{
		get
		{
			return this.storage[index];
		}
	}

	// The id (in the planet's transport) of the first station it is connected to, and the range of its
	// ships' trips.
	public int connectedStationId0;

	public double tripRangeShips;
}
