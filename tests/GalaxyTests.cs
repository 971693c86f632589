// The galaxy from a seed (UniverseGen.CreateGalaxy), the planet algorithms over a planet's raw data,
// and the seeded generator that the galaxy rests on.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class GalaxyTests
{
	/// <summary>
	/// Galaxy builds a fresh GameDesc for a new game from the seed and star count and hands it to
	/// UniverseGen.CreateGalaxy, so each call yields its own galaxy that can be compared with
	/// another built from the same arguments.
	/// </summary>
	static GalaxyData Galaxy(int seed, int starCount)
	{
		GameDesc desc = new GameDesc();
		desc.SetForNewGame(0, seed, starCount, 1f);
		return UniverseGen.CreateGalaxy(desc);
	}

	/// <summary>
	/// Describe joins each star's name, type, position and mass with its planets' id, type, theme,
	/// orbit radius and universe position, so two galaxies give equal strings only when every one
	/// of these fields matches in the same order.
	/// </summary>
	static string Describe(GalaxyData g) => string.Join("|", g.stars.Select(s =>
		$"{s.name},{s.type},{s.position},{s.mass}:" + string.Join(";", s.planets.Select(p => $"{p.id},{p.type},{p.theme},{p.orbitRadius},{p.uPosition}"))));

	[Fact]
	public void SameSeedGivesSameGalaxyAndAnotherSeedAnother()
	{
		// a and b share seed 42 and must describe alike; c differs only in its seed and must not.
		GalaxyData a = Galaxy(42, 16), b = Galaxy(42, 16), c = Galaxy(43, 16);
		Assert.Equal(16, a.stars.Length);
		Assert.Equal(Describe(a), Describe(b));
		Assert.NotEqual(Describe(a), Describe(c));
		// The birth planet is an ocean world of the first star, found again by its id.
		PlanetData birth = a.PlanetById(a.birthPlanetId);
		Assert.Same(a.StarById(a.birthStarId), birth.star);
		Assert.Equal(EPlanetType.Ocean, birth.type);
		// Looking the birth planet up again through GetAstroData must lead back to the very same
		// planet object.
		Assert.Same(birth, a.GetAstroData(birth.id).planet);
	}

	[Fact]
	public void EveryPlanetAlgorithmFillsHeightsVegetationAndVeins()
	{
		PlanetData planet = Galaxy(7, 4).stars[0].planets[1];
		// The list skips 10 and 12, so those algorithm ids are not exercised here.
		foreach (int algo in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 13, 14 })
		{
			planet.algoId = algo;
			// The data is cleared so that the raw data read below can only have come from this
			// algorithm's run, not from the one before.
			planet.data = null;
			Assert.True(PlanetModelingManager.ModelingPlanetData(planet));
			PlanetRaw raw = planet.data;
			float min = raw.heightData.Min(), max = raw.heightData.Max();
			// Heights must straddle realRadius: some points dip below it and some rise more than 1
			// above it, while the spread stays under 100.
			Assert.True(min < planet.realRadius && max > planet.realRadius + 1f, $"algorithm {algo}: {min}..{max}");
			Assert.True(max - min < 100f, $"algorithm {algo}");
			Assert.True(raw.vegeCursor > 10, $"algorithm {algo}: {raw.vegeCursor}");
			Assert.True(raw.veinCursor > 10, $"algorithm {algo}: {raw.veinCursor}");
			VeinData vein = raw.veinPool[1];
			Assert.True(vein.amount > 0 && vein.type != EVeinType.None);
			// A vein's distance from the centre must equal the height queried at its position to
			// two decimals, which puts the vein on the surface.
			Assert.Equal(raw.QueryHeight(vein.pos), vein.pos.magnitude, 2);
		}
	}

	[Fact]
	public void SeededGeneratorRepeatsItsSequence()
	{
		DotNet35Random a = new DotNet35Random(42), b = new DotNet35Random(42), c = new DotNet35Random(41);
		int[] sa = Enumerable.Range(0, 50).Select(_ => a.Next(1000)).ToArray();
		Assert.Equal(sa, Enumerable.Range(0, 50).Select(_ => b.Next(1000)).ToArray());
		Assert.NotEqual(sa, Enumerable.Range(0, 50).Select(_ => c.Next(1000)).ToArray());
		// After a has given 50 values, another 1000 NextDouble values must all lie in the
		// inclusive range 0 to 1.
		Assert.All(Enumerable.Range(0, 1000).Select(_ => a.NextDouble()), d => Assert.InRange(d, 0.0, 1.0));
	}
}
