/// <summary>
/// The shield of a planet (a factory's defense system holds it in `fPool` at the planet's index + 1): the members
/// the shield chart reads.
/// </summary>
public class PlanetATField
{
	// The energy the field holds, and the most it holds.
	public long currentEnergy;

	public long energyCap;

	// The energy the field recovers each second.
	public long resistRecoverPerSec;
}
