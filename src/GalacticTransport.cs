public class GalacticTransport {
	// The interstellar stations by id (astro ids from 1000000 name them).
	public StationComponent[] stationPool = new StationComponent[8];
}
