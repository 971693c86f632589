/// <summary>
/// An astro id read as the planet it names, through the skill system's astro table.
/// </summary>
public static class AstroIdExtensions
{
	public static PlanetData astroId2planet(this int astroId, SkillSystem skillSystem)
	{
		AstroData[] astros = skillSystem.multithreadSystem.astrosData;
		return (astroId > 0 && astroId < astros.Length && astros[astroId] != null) ? astros[astroId].planet : null;
	}
}
