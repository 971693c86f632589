/// <summary>
/// A simulation of a planet's factory run ahead of the game; currentPS is the one running now, null
/// when none runs.
/// </summary>
public class PlanetSimulator
{
	public static PlanetSimulator currentPS;

	public PlanetData planet;
}
