/// <summary>
/// A star-map target; a missing star is taken from the planet, and a target with a planet counts as
/// a planet, not a star.
/// </summary>
public class StarmapViewTarget
{
	public PlanetData planet;

	public StarData star;

	public StarmapViewTarget(PlanetData planet, StarData star)
	{
		this.planet = planet;
		this.star = (star == null && planet != null) ? planet.star : star;
	}

	public bool isStar
	{
		get
		{
			return this.planet == null && this.star != null;
		}
	}

	public bool isPlanet
	{
		get
		{
			return this.planet != null;
		}
	}
}
