/// <summary>
/// The galaxy as the skill logic reads it from its worker: the astro table and the planets' factories.
/// </summary>
public class MultithreadSystem
{
	public GameData gameData;

	public AstroData[] astrosData;

	public PlanetFactory GetPlanetFactory(int astroId)
	{
		AstroData astro = (astroId > 0 && astroId < this.astrosData.Length) ? this.astrosData[astroId] : null;
		return (astro != null && astro.planet != null) ? astro.planet.factory : null;
	}
}
