/*
 * The generated galaxy: its stars (each with its planets), the astro table that maps astro ids to
 * stars and planets, and the birth star and planet where a new game starts. UniverseGen builds it
 * from a GameDesc.
 */
public class GalaxyData
{
	/// <summary>
	/// Universe units per astronomical unit and per light year.
	/// </summary>
	public const double AU = 40000.0;

	public const double LY = 2400000.0;

	public int seed;

	public int starCount;

	public StarData[] stars;

	public AstrosFactory astrosFactory;

	public int birthStarId;

	public int birthPlanetId;

	/// <summary>
	/// The astro table by astro id.
	/// </summary>
	public AstroData[] astros
	{
		get
		{
			return this.astrosFactory;
		}
	}

	// The cutscenes' name for the astro table.
	public AstroData[] astroPoses
	{
		get
		{
			return this.astrosFactory;
		}
	}

	public int StarCount
	{
		get
		{
			return this.starCount;
		}
	}

	// The planets by planet id (star id * 100 + number); other slots are null.
	public PlanetData[] planets
	{
		get
		{
			PlanetData[] result = new PlanetData[(this.starCount + 1) * 100];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = this.PlanetById(i);
			}
			return result;
		}
	}

	public int astrosTotalCount
	{
		get
		{
			return (this.astrosFactory != null) ? this.astrosFactory.Length : 0;
		}
	}

	// The astros of the star with the id in the game's galaxy: the star and then its planets.
	public static AstroData[] StellarID2Astro(int starId)
	{
		GalaxyData galaxy = GameMain.galaxy;
		StarData star = galaxy.StarById(starId);
		AstroData[] result = new AstroData[star.planetCount + 1];
		for (int i = 0; i <= star.planetCount; i++)
		{
			result[i] = galaxy.astros[star.astroId + i];
		}
		return result;
	}

	/// <summary>
	/// Star ids run from 1 to starCount; any other id gives null.
	/// </summary>
	public StarData StarById(int starId)
	{
		int num = starId - 1;
		if (this.stars == null || num < 0 || num >= this.stars.Length)
		{
			return null;
		}
		return this.stars[num];
	}

	/// <summary>
	/// A planet id is its star's id * 100 plus its number (1 for the innermost).
	/// </summary>
	public PlanetData PlanetById(int planetId)
	{
		StarData starData = this.StarById(planetId / 100);
		int num = planetId % 100 - 1;
		if (starData == null || num < 0 || num >= starData.planetCount)
		{
			return null;
		}
		return starData.planets[num];
	}

	public AstroData GetAstroData(int astroId)
	{
		if (this.astrosFactory == null || astroId <= 0 || astroId >= this.astrosFactory.Length)
		{
			return null;
		}
		return this.astrosFactory[astroId];
	}

	// The name of a star (by index) or of one of its planets (planetId 0: the star's own) drawn on the
	// map; the map is not drawn on the engine stand-in.
	public void DrawName(int starIndex, int planetId, string name)
	{
	}

	/// <summary>
	/// Moves every planet to its place on its orbit at the game time (seconds), turns it about its
	/// axis, and writes the new positions into the astro table.
	/// </summary>
	public void UpdatePoses(double time)
	{
		for (int i = 0; i < this.starCount; i++)
		{
			StarData starData = this.stars[i];
			for (int j = 0; j < starData.planetCount; j++)
			{
				PlanetData planetData = starData.planets[j];
				if (planetData.orbitAroundPlanet == null)
				{
					planetData.UpdateRuntimePose(time);
				}
			}
			for (int k = 0; k < starData.planetCount; k++)
			{
				PlanetData planetData2 = starData.planets[k];
				if (planetData2.orbitAroundPlanet != null)
				{
					planetData2.UpdateRuntimePose(time);
				}
				this.astrosFactory[planetData2.id].uPos = planetData2.uPosition;
			}
		}
	}

	// The way from one star to another (by star id), in universe units.
	public UnityEngine.Vector3 VectorLigthBetweenStars2Trans(int fromStarId, int toStarId)
	{
		return this.StarById(toStarId).uPosition - this.StarById(fromStarId).uPosition;
	}

	// The place of the star of that index, in light years, times the scale.
	public VectorLF3 PointLY(double scale, int starIndex)
	{
		return this.stars[starIndex].position * scale;
	}

	// The star the game is at (the local star), null out of the game.
	public StarData star
	{
		get
		{
			return GameMain.localStar;
		}
	}

	// The starmap that shows the galaxy.
	public UIStarmap starmap
	{
		get
		{
			return UIRoot.instance.uiGame.starmap;
		}
	}
}
