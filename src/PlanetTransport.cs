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

	// A new station for the entity of this factory: its id, which the entity keeps.
	public int NewStationComponent(int _entityId, int _pcId, bool _isStellar, bool _isCollector, bool _isVeinCollector)
	{
		if (this.stationCursor == this.stationCapacity)
		{
			this.stationCapacity *= 2;
			System.Array.Resize(ref this.stationPool, this.stationCapacity);
		}
		int id = this.stationCursor++;
		StationComponent station = new StationComponent();
		station.id = id;
		station.entityId = _entityId;
		station.planetId = this.factory.planetId;
		station.pcId = _pcId;
		station.isStellar = _isStellar;
		station.isCollector = _isCollector;
		station.isVeinCollector = _isVeinCollector;
		station.storage = new StationStore[_isVeinCollector ? 1 : (_isCollector ? 2 : 5)];
		this.stationPool[id] = station;
		this.factory.entityPool[_entityId].stationId = id;
		if (_isStellar)
		{
			this.factory.gameData.galacticTransport.AddStationComponent(station.planetId, station);
		}
		return id;
	}

	public void Free()
	{
		this.factory = null;
		this.stationPool = null;
		this.stationCapacity = 0;
		this.stationCursor = 0;
	}
}
