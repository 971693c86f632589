public class GalacticTransport
{
	// How many interstellar stations the galaxy's transport holds room for.
	public int stationCapacity;
}
