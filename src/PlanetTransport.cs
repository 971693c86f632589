/// <summary>
/// The logistics of one planet's factory: its stations, by station id (slot 0 is never used).
/// </summary>
public class PlanetTransport
{
	public const int kInitCapacity = 4;

	public PlanetFactory factory;

	public StationComponent[] stationPool;

	public int stationCapacity;

	public int stationCursor;

	public void Init(PlanetFactory _factory)
	{
		this.factory = _factory;
		this.stationCapacity = PlanetTransport.kInitCapacity;
		this.stationPool = new StationComponent[this.stationCapacity];
		this.stationCursor = 1;
	}

	public void Free()
	{
		this.factory = null;
		this.stationPool = null;
		this.stationCapacity = 0;
		this.stationCursor = 0;
	}
}
