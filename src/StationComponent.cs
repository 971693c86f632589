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
}
