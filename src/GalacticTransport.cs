public class GalacticTransport
{
	// How many interstellar stations the galaxy's transport holds room for.
	public int stationCapacity;

	// The interstellar stations by id (astro ids from 1000000 name them).
	public StationComponent[] stationPool = new StationComponent[8];
}
