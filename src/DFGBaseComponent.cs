/// <summary>
/// A dark fog base on a planet's ground (the enemy stat views list them).
/// </summary>
public class DFGBaseComponent
{

	// The base's core is infected.
	public bool isInfected;
}
