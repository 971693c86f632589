/*
 * Models planets: picks the planet algorithm of the planet's theme and runs it over a new raw data
 * grid (terrain, then vegetation, then veins). A planet is modeled once, when it is first needed;
 * gas giants have no surface and are not modeled.
 */
using System.Runtime.CompilerServices;

public static class PlanetModelingManager
{
	/// <summary>
	/// Grid rows from pole to pole of a modeled planet.
	/// </summary>
	public const int kPrecision = 64;

	public static PlanetAlgorithm Algorithm(PlanetData planet)
	{
		PlanetAlgorithm planetAlgorithm;
		switch (planet.algoId)
		{
		case 0:
			planetAlgorithm = new PlanetAlgorithm0();
			break;
		case 1:
			planetAlgorithm = new PlanetAlgorithm1();
			break;
		case 2:
			planetAlgorithm = new PlanetAlgorithm2();
			break;
		case 3:
			planetAlgorithm = new PlanetAlgorithm3();
			break;
		case 4:
			planetAlgorithm = new PlanetAlgorithm4();
			break;
		case 5:
			planetAlgorithm = new PlanetAlgorithm5();
			break;
		case 6:
			planetAlgorithm = new PlanetAlgorithm6();
			break;
		case 7:
			planetAlgorithm = new PlanetAlgorithm7();
			break;
		case 8:
			planetAlgorithm = new PlanetAlgorithm8();
			break;
		case 9:
			planetAlgorithm = new PlanetAlgorithm9();
			break;
		case 11:
			planetAlgorithm = new PlanetAlgorithm11();
			break;
		case 13:
			planetAlgorithm = new PlanetAlgorithm13();
			break;
		case 14:
			planetAlgorithm = new PlanetAlgorithm14();
			break;
		default:
			planetAlgorithm = new PlanetAlgorithm();
			break;
		}
		planetAlgorithm.Reset(planet.seed, planet);
		return planetAlgorithm;
	}

	/// <summary>
	/// Generates the planet's raw data (once) with its algorithm; the relief scale (modX) and feature
	/// size (modY) come from the planet's seed. Returns whether the planet has a surface.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool ModelingPlanetData(PlanetData planet)
	{
		if (planet.type == EPlanetType.Gas)
		{
			return false;
		}
		if (planet.data != null)
		{
			return true;
		}
		DotNet35Random dotNet35Random = new DotNet35Random(planet.seed);
		double modX = 0.8 + dotNet35Random.NextDouble() * 0.4;
		double modY = 0.8 + dotNet35Random.NextDouble() * 0.4;
		planet.data = new PlanetRaw(PlanetModelingManager.kPrecision);
		planet.data.obliquity = planet.obliquity;
		planet.data.orbitLONN = planet.orbitLongitude;
		PlanetAlgorithm planetAlgorithm = PlanetModelingManager.Algorithm(planet);
		planetAlgorithm.GenerateTerrain(modX, modY);
		planetAlgorithm.GenerateVegetables();
		planetAlgorithm.GenerateVeins();
		return true;
	}

	/// <summary>
	/// The planet of the local star's system with this id; null for a planet of another system.
	/// </summary>
	public static PlanetData GetSameSystemPlanetById(int planetId)
	{
		StarData star = GameMain.localStar;
		if (star == null)
		{
			return null;
		}
		foreach (PlanetData planet in star.planets)
		{
			if (planet != null && planet.id == planetId)
			{
				return planet;
			}
		}
		return null;
	}
}
