/*
 * Builds the galaxy of a game from its GameDesc: starCount stars placed around the birth star from
 * the galaxy seed, each with its type, physical values and planets, every value drawn from seeded
 * generators so that one seed always gives the same galaxy. The birth star is the first star, and
 * its birth planet an ocean world in its habitable zone.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class UniverseGen
{
	/// <summary>
	/// Theme id (index) to planet type and algorithm id; theme 0 is unused.
	/// </summary>
	private static readonly EPlanetType[] themeTypes = new EPlanetType[]
	{
		EPlanetType.None, EPlanetType.Ocean, EPlanetType.Ocean, EPlanetType.Ocean, EPlanetType.Ocean, EPlanetType.Ocean,
		EPlanetType.Ocean, EPlanetType.Desert, EPlanetType.Desert, EPlanetType.Desert, EPlanetType.Desert,
		EPlanetType.Vocano, EPlanetType.Ice, EPlanetType.Ice, EPlanetType.Gas
	};

	private static readonly int[] themeAlgos = new int[] { 0, 1, 2, 3, 7, 8, 0, 4, 5, 6, 9, 14, 11, 13, -1 };

	/// <summary>
	/// RandomName joins two or three of these into a star name.
	/// </summary>
	private static readonly string[] syllables = new string[]
	{
		"al", "ba", "cor", "de", "el", "fa", "gor", "hel", "ir", "ka", "lor", "mi", "nas", "or", "pe",
		"qua", "ri", "sol", "ta", "ul", "ve", "xan", "ys", "zor"
	};

	private static readonly string[] romans = new string[] { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X" };

	/// <summary>
	/// One seeded generator is drawn in a fixed order: all star positions first, then one seed per
	/// star, so changing either step reshuffles every later star.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static GalaxyData CreateGalaxy(GameDesc gameDesc)
	{
		// The star count is clamped to 1..1000, so zero or a negative count gives one star.
		int num = Math.Max(1, Math.Min(gameDesc.starCount, 1000));
		DotNet35Random dotNet35Random = new DotNet35Random(gameDesc.galaxySeed);
		GalaxyData galaxyData = new GalaxyData();
		galaxyData.seed = gameDesc.galaxySeed;
		galaxyData.starCount = num;
		galaxyData.stars = new StarData[num];
		// Planet ids are star id × 100 + index + 1, with at most 12 per star, so the last star's
		// planets still fit below (starCount + 1) × 100.
		galaxyData.astrosFactory = new AstroData[(num + 1) * 100];
		for (int i = 0; i < galaxyData.astrosFactory.Length; i++)
		{
			galaxyData.astrosFactory[i] = new AstroData
			{
				astroId = i
			};
		}
		VectorLF3[] array = UniverseGen.GenerateStarPositions(dotNet35Random, num);
		for (int j = 0; j < num; j++)
		{
			int seed = dotNet35Random.Next();
			StarData starData = UniverseGen.CreateStar(galaxyData, j, seed, array[j], gameDesc.resourceMultiplier);
			galaxyData.stars[j] = starData;
			AstroData astroData = galaxyData.astrosFactory[starData.astroId];
			astroData.type = EAstroType.Star;
			astroData.uPos = starData.uPosition;
		}
		// Planets are made only after every star exists, and each star draws them from its own
		// seed.
		for (int k = 0; k < num; k++)
		{
			StarData starData2 = galaxyData.stars[k];
			UniverseGen.CreateStarPlanets(galaxyData, starData2);
			for (int l = 0; l < starData2.planetCount; l++)
			{
				AstroData astroData2 = galaxyData.astrosFactory[starData2.planets[l].id];
				astroData2.type = EAstroType.Planet;
				astroData2.planet = starData2.planets[l];
			}
		}
		// Star ids are index + 1, so id 1 is stars[0], the star at the origin.
		galaxyData.birthStarId = 1;
		StarData starData3 = galaxyData.stars[0];
		// The birth star's first planet sits at 0.4 of the habitable distance and is volcanic, so
		// the ocean world forced at index 1 is the one found here.
		for (int m = 0; m < starData3.planetCount; m++)
		{
			if (starData3.planets[m].type == EPlanetType.Ocean)
			{
				galaxyData.birthPlanetId = starData3.planets[m].id;
				break;
			}
		}
		galaxyData.UpdatePoses(0.0);
		return galaxyData;
	}

	/// <summary>
	/// A galaxy from a search: the seed (mixed with the clock's entropy when asked), the star count and the
	/// resource multiplier (none below zero), every star moved by the origin given. The combat difficulty
	/// plays no part in the stars and planets.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static GalaxyData CreateGalaxy(int galaxySeed, VectorLF3 origin, int starCount, float resourceMultiplier, int combatDifficulty, bool applyRandomEntropy)
	{
		GameDesc gameDesc = new GameDesc();
		int seed = applyRandomEntropy ? GameDesc.GetSeedByRandomEntropy((long)galaxySeed) : galaxySeed;
		gameDesc.SetForNewGame(0, seed, starCount, Math.Max(0f, resourceMultiplier));
		GalaxyData galaxyData = UniverseGen.CreateGalaxy(gameDesc);
		// The shift moves only uPosition, after generation, so types, planets and resource
		// coefficients match the unshifted galaxy; each astro slot follows its star.
		if (origin != VectorLF3.zero)
		{
			for (int i = 0; i < galaxyData.starCount; i++)
			{
				StarData starData = galaxyData.stars[i];
				starData.uPosition += origin;
				galaxyData.astrosFactory[starData.astroId].uPos = starData.uPosition;
			}
			galaxyData.UpdatePoses(0.0);
		}
		return galaxyData;
	}

	/// <summary>
	/// The birth star at the origin and the others in a thick disc around it whose radius grows with
	/// the square root of the star count, at least 2.5 light years apart when there is room.
	/// </summary>
	private static VectorLF3[] GenerateStarPositions(DotNet35Random rand, int count)
	{
		VectorLF3[] array = new VectorLF3[count];
		// The disc radius is in light years: 64 stars give 4 × 8 + 4 = 36.
		double num = 4.0 * Math.Sqrt((double)count) + 4.0;
		for (int i = 1; i < count; i++)
		{
			VectorLF3 vectorLF = VectorLF3.zero;
			// Each star gets up to 64 candidates; if none is 2.5 (squared 6.25) from every earlier
			// star, the last candidate is kept anyway.
			for (int j = 0; j < 64; j++)
			{
				// The square root of a uniform draw spreads stars evenly over the disc's area
				// instead of bunching them at the centre.
				double num2 = num * Math.Sqrt(rand.NextDouble());
				double num3 = rand.NextDouble() * Math.PI * 2.0;
				vectorLF = new VectorLF3(num2 * Math.Cos(num3), (rand.NextDouble() - 0.5) * num * 0.25, num2 * Math.Sin(num3));
				bool flag = true;
				for (int k = 0; k < i; k++)
				{
					if ((array[k] - vectorLF).sqrMagnitude < 6.25)
					{
						flag = false;
						break;
					}
				}
				if (flag)
				{
					break;
				}
			}
			array[i] = vectorLF;
		}
		return array;
	}

	/// <summary>
	/// The star's own generator is drawn in a fixed order: name, type roll, mass roll, then any
	/// extra rolls its type needs.
	/// </summary>
	private static StarData CreateStar(GalaxyData galaxy, int index, int seed, VectorLF3 position, float resourceMultiplier)
	{
		DotNet35Random dotNet35Random = new DotNet35Random(seed);
		StarData starData = new StarData();
		starData.galaxy = galaxy;
		starData.index = index;
		starData.id = index + 1;
		starData.seed = seed;
		starData.position = position;
		starData.uPosition = position * GalaxyData.LY;
		starData.name = UniverseGen.RandomName(dotNet35Random);
		double num = dotNet35Random.NextDouble();
		if (index == 0)
		{
			// The birth star is always main sequence, but the type roll above is drawn anyway, so
			// later draws do not shift.
			starData.type = EStarType.MainSeqStar;
		}
		else if (num < 0.04)
		{
			// The roll gives black holes 4%, neutron stars 4%, white dwarfs 8%, giants 12% and
			// main sequence stars the remaining 72%.
			starData.type = EStarType.BlackHole;
		}
		else if (num < 0.08)
		{
			starData.type = EStarType.NeutronStar;
		}
		else if (num < 0.16)
		{
			starData.type = EStarType.WhiteDwarf;
		}
		else if (num < 0.28)
		{
			starData.type = EStarType.GiantStar;
		}
		else
		{
			starData.type = EStarType.MainSeqStar;
		}
		double num2 = dotNet35Random.NextDouble();
		switch (starData.type)
		{
		case EStarType.MainSeqStar:
		{
			// The birth star's mass is 0.9–1.3; other stars get 0.5 + 2u², skewed low, so u = 0.5
			// gives mass 1, luminosity 1, radius 1 and 5778 K.
			double num3 = (index == 0) ? (0.9 + num2 * 0.4) : (0.5 + 2.0 * num2 * num2);
			starData.mass = (float)num3;
			starData.luminosity = Math.Pow(num3, 3.5);
			starData.radius = (float)Math.Pow(num3, 0.8);
			starData.temperature = (float)(5778.0 * Math.Pow(num3, 0.55));
			break;
		}
		case EStarType.GiantStar:
			// A giant's luminosity comes from its radius and temperature: radius 10 at 5778 K
			// gives 100.
			starData.mass = (float)(1.0 + num2 * 7.0);
			starData.radius = (float)(10.0 + dotNet35Random.NextDouble() * 40.0);
			starData.temperature = (float)(3500.0 + dotNet35Random.NextDouble() * 1500.0);
			starData.luminosity = UniverseGen.Luminosity(starData.radius, starData.temperature);
			break;
		case EStarType.WhiteDwarf:
			starData.mass = (float)(0.5 + num2 * 0.5);
			starData.radius = 0.01f;
			starData.temperature = (float)(8000.0 + dotNet35Random.NextDouble() * 12000.0);
			starData.luminosity = UniverseGen.Luminosity(starData.radius, starData.temperature);
			break;
		case EStarType.NeutronStar:
			starData.mass = (float)(1.4 + num2 * 0.6);
			starData.radius = 1.5E-05f;
			starData.temperature = (float)(5E+05 + dotNet35Random.NextDouble() * 5E+05);
			starData.luminosity = UniverseGen.Luminosity(starData.radius, starData.temperature);
			break;
		// Only black holes reach here: mass 5–20, a radius in proportion to the mass, zero
		// temperature and zero luminosity.
		default:
			starData.mass = (float)(5.0 + num2 * 15.0);
			starData.radius = 4.2E-05f * starData.mass;
			starData.temperature = 0f;
			starData.luminosity = 0.0;
			break;
		}
		starData.color = UniverseGen.TemperatureColor(starData.temperature);
		starData.brightness = (float)Math.Pow(starData.luminosity, 0.25);
		// The resource coefficient grows with distance from the origin: a star 20 light years out
		// gets 2, a black hole or neutron star there 4, then it is multiplied by the multiplier.
		double num4 = (index == 0) ? 1.0 : (1.0 + position.magnitude / 20.0);
		if (starData.type == EStarType.BlackHole || starData.type == EStarType.NeutronStar)
		{
			num4 *= 2.0;
		}
		starData.resourceCoef = (float)(num4 * (double)resourceMultiplier);
		return starData;
	}

	/// <summary>
	/// The period (seconds) of an orbit of this radius (AU) about this mass (suns).
	/// </summary>
	public static double OrbitalPeriod(double orbitRadius, double mass)
	{
		// Kepler's third law is scaled so one AU around one solar mass takes 3600 seconds; 4 AU
		// takes 3600 × 8 = 28800.
		return 3600.0 * Math.Sqrt(orbitRadius * orbitRadius * orbitRadius / mass);
	}

	/// <summary>
	/// Solar luminosities of a star of this radius (solar radii) and surface temperature (K).
	/// </summary>
	private static double Luminosity(double radius, double temperature)
	{
		double num = temperature / 5778.0;
		return radius * radius * num * num * num * num;
	}

	/// <summary>
	/// The colour of a surface at this temperature: red below 3000 K through yellow-white at
	/// 5800 K to blue-white above 12000 K; black for 0 (a black hole).
	/// </summary>
	private static Color TemperatureColor(float temperature)
	{
		if (temperature <= 0f)
		{
			return Color.black;
		}
		Color a = new Color(1f, 0.45f, 0.25f);
		Color color = new Color(1f, 0.95f, 0.85f);
		Color b = new Color(0.65f, 0.75f, 1f);
		if (temperature < 5800f)
		{
			// Color.Lerp clamps its factor, so anything under 3000 K is pure red-orange and 4400 K
			// lands halfway; above 12000 K it clamps to blue-white.
			return Color.Lerp(a, color, (temperature - 3000f) / 2800f);
		}
		return Color.Lerp(color, b, (temperature - 5800f) / 6200f);
	}

	private static string RandomName(DotNet35Random rand)
	{
		int num = 2 + rand.Next(2);
		string text = "";
		for (int i = 0; i < num; i++)
		{
			text += UniverseGen.syllables[rand.Next(UniverseGen.syllables.Length)];
		}
		// Only the first letter is upper-cased, so "ka" + "lor" gives "Kalor".
		return char.ToUpperInvariant(text[0]) + text.Substring(1);
	}

	/// <summary>
	/// The star's planets, innermost first, with any moon right after its gas giant. The birth star
	/// has an ocean world in its habitable zone (sqrt(luminosity) AU).
	/// </summary>
	private static void CreateStarPlanets(GalaxyData galaxy, StarData star)
	{
		// A fresh generator is seeded from the star's seed xor a constant, so planet draws do not
		// depend on how many rolls CreateStar made.
		DotNet35Random dotNet35Random = new DotNet35Random(star.seed ^ 0x5bd1e995);
		int num;
		// The birth star gets 4 planets, other main sequence stars 2–6, giants 2–5, white dwarfs
		// 1–2, and neutron stars and black holes 1.
		switch (star.type)
		{
		case EStarType.MainSeqStar:
			num = (star.index == 0) ? 4 : (2 + dotNet35Random.Next(5));
			break;
		case EStarType.GiantStar:
			num = 2 + dotNet35Random.Next(4);
			break;
		case EStarType.WhiteDwarf:
			num = 1 + dotNet35Random.Next(2);
			break;
		default:
			num = 1;
			break;
		}
		// The habitable distance in AU is floored at 0.05, so a black hole's zero luminosity still
		// gives orbits.
		double num2 = Math.Max(Math.Sqrt(star.luminosity), 0.05);
		PlanetData[] array = new PlanetData[num * 2];
		int num3 = 0;
		// The first orbit is 0.4 of the habitable distance, or further out for large stars: a
		// radius-50 giant with 0.5 AU starts at 0.7.
		double num4 = Math.Max(0.4 * num2, 0.2 + star.radius * 0.01);
		for (int i = 0; i < num; i++)
		{
			// The ratio picks the type: under 0.6 volcanic, under 0.85 desert, under 1.35 ocean
			// (desert away from the main sequence), under 2.2 desert or ice, else gas or ice.
			double num5 = num4 / num2;
			EPlanetType type;
			if (star.index == 0 && i == 1)
			{
				// The birth star's second planet is moved onto the habitable distance and made an
				// ocean world, whatever its ratio said.
				num4 = num2;
				type = EPlanetType.Ocean;
			}
			else if (num5 < 0.6)
			{
				type = EPlanetType.Vocano;
			}
			else if (num5 < 0.85)
			{
				type = EPlanetType.Desert;
			}
			else if (num5 < 1.35)
			{
				type = (star.type == EStarType.MainSeqStar) ? EPlanetType.Ocean : EPlanetType.Desert;
			}
			else if (num5 < 2.2)
			{
				type = (dotNet35Random.Next(2) == 0) ? EPlanetType.Desert : EPlanetType.Ice;
			}
			else
			{
				type = (dotNet35Random.Next(2) == 0) ? EPlanetType.Gas : EPlanetType.Ice;
			}
			PlanetData planetData = UniverseGen.CreatePlanet(galaxy, star, num3, dotNet35Random.Next(), type, null, (float)num4);
			array[num3++] = planetData;
			// Half of gas giants get one moon, 0.04–0.08 AU out; it is placed right after the
			// giant, and the host is flagged.
			if (type == EPlanetType.Gas && dotNet35Random.Next(2) == 0)
			{
				EPlanetType type2 = (dotNet35Random.Next(2) == 0) ? EPlanetType.Ice : EPlanetType.Desert;
				array[num3] = UniverseGen.CreatePlanet(galaxy, star, num3, dotNet35Random.Next(), type2, planetData, (float)(0.04 + dotNet35Random.NextDouble() * 0.04));
				planetData.singularity |= EPlanetSingularity.MultipleSatellites;
				num3++;
			}
			// Each orbit is 1.4–1.9 times the last: 0.4 AU becomes about 0.66 at the midpoint
			// factor.
			num4 *= 1.4 + dotNet35Random.NextDouble() * 0.5;
		}
		star.planetCount = num3;
		star.planets = new PlanetData[num3];
		Array.Copy(array, star.planets, num3);
	}

	/// <summary>
	/// Every value comes from the planet's own seed in the order below, and the conditional draws
	/// (tidal lock, spin) shift later ones such as the theme.
	/// </summary>
	private static PlanetData CreatePlanet(GalaxyData galaxy, StarData star, int index, int seed, EPlanetType type, PlanetData host, float orbitRadius)
	{
		DotNet35Random dotNet35Random = new DotNet35Random(seed);
		PlanetData planetData = new PlanetData();
		planetData.galaxy = galaxy;
		planetData.star = star;
		planetData.index = index;
		// Each star gets a block of 100 ids: star 3, index 1 gives 302.
		planetData.id = star.id * 100 + index + 1;
		planetData.seed = seed;
		// Index 0 is "I"; from index 10 on, the plain number index + 1 is used.
		planetData.name = star.name + " " + ((index < UniverseGen.romans.Length) ? UniverseGen.romans[index] : (index + 1).ToString());
		planetData.type = type;
		planetData.orbitAroundPlanet = host;
		planetData.orbitAround = (host != null) ? host.id : 0;
		planetData.orbitRadius = orbitRadius;
		planetData.orbitInclination = (float)((dotNet35Random.NextDouble() * 2.0 - 1.0) * ((star.index == 0) ? 2.0 : 6.0));
		planetData.orbitLongitude = (float)(dotNet35Random.NextDouble() * 360.0);
		planetData.orbitPhase = (float)(dotNet35Random.NextDouble() * 360.0);
		// Moons orbit a nominal mass of 0.001, so 0.06 AU gives about 3600 × 0.465 ≈ 1673 s; star
		// mass is floored at 0.1.
		double num = (host != null) ? 0.001 : Math.Max((double)star.mass, 0.1);
		planetData.orbitalPeriod = UniverseGen.OrbitalPeriod(orbitRadius, num);
		planetData.obliquity = (float)((dotNet35Random.NextDouble() * 2.0 - 1.0) * 30.0);
		planetData.rotationPhase = (float)(dotNet35Random.NextDouble() * 360.0);
		planetData.rotationPeriod = 300.0 + dotNet35Random.NextDouble() * 900.0;
		// Moons are always tidally locked and volcanic planets half the time, with the day set
		// equal to the year; the coin is drawn only for volcanic non-moons.
		if (host != null || (type == EPlanetType.Vocano && dotNet35Random.Next(2) == 0))
		{
			planetData.singularity |= EPlanetSingularity.TidalLocked;
			planetData.rotationPeriod = planetData.orbitalPeriod;
		}
		else if (dotNet35Random.Next(10) == 0)
		{
			planetData.singularity |= EPlanetSingularity.ClockwiseRotate;
		}
		if (type == EPlanetType.Gas)
		{
			planetData.radius = 80f;
			planetData.scale = 10f;
		}
		else
		{
			planetData.radius = 200f;
			planetData.scale = 1f;
		}
		// Themes of this type are counted with theme 0 skipped: ocean 6, desert 4, ice 2, volcanic
		// and gas 1 each.
		int num2 = 0;
		for (int i = 1; i < UniverseGen.themeTypes.Length; i++)
		{
			if (UniverseGen.themeTypes[i] == type)
			{
				num2++;
			}
		}
		int num3 = dotNet35Random.Next(num2);
		for (int j = 1; j < UniverseGen.themeTypes.Length; j++)
		{
			// The post-decrement counts down to the picked match, so a draw of 2 among ocean
			// themes gives theme 3.
			if (UniverseGen.themeTypes[j] == type && num3-- == 0)
			{
				planetData.theme = j;
				planetData.algoId = UniverseGen.themeAlgos[j];
				break;
			}
		}
		return planetData;
	}
}
