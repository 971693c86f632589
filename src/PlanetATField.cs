/// <summary>
/// The shield of a planet (a factory's defense system holds it in `fPool` at the planet's index + 1): the energy
/// its field generators give it and what defending costs it.
/// </summary>
public class PlanetATField
{
	// The energy the field holds, and the most it holds (the sum of its generators' capacities).
	public long currentEnergy;

	public long energyCap;

	// The energy the main field holds and its capacity.
	public int mainEnergy;

	public long mainEnergyCap;

	// The share of damage the field resists (0 to 1), the energy that resisting costs each second and what it
	// recovers each second.
	public double resistPower;

	public long resistSpendPerSecond;

	public long resistRecoverPerSec;

	// The energy a field generator charges into the local planet's field each second.
	public static long localChargeRate;
}
