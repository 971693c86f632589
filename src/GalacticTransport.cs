public class GalacticTransport
{
	// How many interstellar stations the galaxy's transport holds room for.
	public int stationCapacity;

	// The interstellar stations by id (astro ids from 1000000 name them).
	public StationComponent[] stationPool = new StationComponent[8];

	// The stations in use are below the cursor.
	public int stationCursor = 1;

	// An interstellar station of a planet joins the galaxy's transport: its galactic id, which the station keeps.
	public int AddStationComponent(int planetId, StationComponent station)
	{
		if (this.stationCursor == this.stationPool.Length)
		{
			System.Array.Resize(ref this.stationPool, this.stationPool.Length * 2);
		}
		int gid = this.stationCursor++;
		this.stationPool[gid] = station;
		this.stationCapacity = this.stationPool.Length;
		station.gid = gid;
		station.planetId = planetId;
		return gid;
	}

	// The distance between two astros (their positions in the galaxy's astro table).
	public double CalcRopDistance(int astroIdA, int astroIdB)
	{
		AstroData a = GameMain.galaxy.GetAstroData(astroIdA);
		AstroData b = GameMain.galaxy.GetAstroData(astroIdB);
		if (a == null || b == null)
		{
			return 0.0;
		}
		return (a.uPos - b.uPos).magnitude;
	}

	// The notices of the factories' logistics: an entity changed, the traffic of a dispenser was found anew.
	public System.Action<PlanetFactory, int> onFactoryEntityChange;

	public System.Action<PlanetFactory, int> onFactoryRefreshDispenserTraffic;
}
