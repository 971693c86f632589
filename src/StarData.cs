/*
 * One star of the galaxy: its place (position in light years, uPosition in universe units), its
 * physical values and its planets, innermost first.
 */
using UnityEngine;

public class StarData
{
	public GalaxyData galaxy;

	/// <summary>
	/// Index in galaxy.stars; id is index + 1 and astroId is id * 100.
	/// </summary>
	public int index;

	public int id;

	public int seed;

	public string name;

	public string overrideName;

	public EStarType type;

	public VectorLF3 position;

	public VectorLF3 uPosition;

	// The material the star is drawn with (none until the universe view gives it one).
	public UnityEngine.Material starMat;

	// The star's physical state (its place in the universe) is held by its own data.
	public StarData physics
	{
		get
		{
			return this;
		}
	}

	/// <summary>
	/// In solar masses.
	/// </summary>
	public float mass;

	// The star's surface gravity (unset until the star's physics gives it).
	public float gravity;

	/// <summary>
	/// In solar luminosities.
	/// </summary>
	public double luminosity;

	/// <summary>
	/// In solar radii.
	/// </summary>
	public float radius;

	// The Dyson sphere built around the star, none before one is started.
	public DysonSphere dysonSphere;

	public float temperature;

	public Color color;

	public float brightness;

	public float resourceCoef;

	public int planetCount;

	public PlanetData[] planets;

	public int astroId
	{
		get
		{
			return this.id * 100;
		}
	}

	public string displayName
	{
		get
		{
			return string.IsNullOrEmpty(this.overrideName) ? this.name : this.overrideName;
		}
	}

	/// <summary>
	/// The planet with this planet id, if it belongs to this star.
	/// </summary>
	public PlanetData GetPlanet(int planetId)
	{
		for (int i = 0; i < this.planetCount; i++)
		{
			if (this.planets[i].id == planetId)
			{
				return this.planets[i];
			}
		}
		return null;
	}

	// The star's luminosity as the sphere's sails and shells take it.
	public float dysonLumino => (float)this.luminosity;

	// The layers of the star's sphere by id (none without a sphere).
	public DysonSphereLayer[] layers => this.dysonSphere != null ? this.dysonSphere.layersIdBased : null;

	// The star's radius in the universe's units (one AU is about 215 solar radii).
	public float physicsRadius => (float)(this.radius * GalaxyData.AU / 215.0);
	// The direction of the main star, as the effects light from it.
	public static Vector4 mainStarDir;

	// The heat the star's gas giants give and the star's energy: a field generator stops in the cold (below 0.3).
	public float gasTotalHeat;

	public float energy;
	// The radius the Dyson shells around the star reach now, and the most they can; nothing in the game sets them.
	public float shellCurrentRadius;

	public float shellMaxRadius;

	// The orbits about the star, by the star's astro slot (its astro id + n); none is known until one is set.
	public AstroOrbitData[] orbits = new AstroOrbitData[100];

	// The star's turn in the universe: stars don't turn in the game.
	public UnityEngine.Quaternion uRotation = UnityEngine.Quaternion.identity;

	// The star's turn, as the scenes name it.
	public UnityEngine.Quaternion runtimeRotation
	{
		get
		{
			return this.uRotation;
		}
	}

	// Where the star stands: its universe position and turn.
	public AstroPose astroPose
	{
		get
		{
			return new AstroPose { uPos = this.uPosition, uRot = this.uRotation, rot = this.uRotation };
		}
	}

	// The star's own data, as the scenes name it.
	public StarData starData
	{
		get
		{
			return this;
		}
	}

	// The star read as its entry of the galaxy's astro table.
	public static implicit operator AstroData(StarData star)
	{
		return star.galaxy.astros[star.astroId];
	}

	// The astro of the game's local planet where it orbits this star, else the star's own.
	public AstroData GetLocalPlanet()
	{
		PlanetData local = GameMain.localPlanet;
		if (local != null && local.star == this)
		{
			return this.galaxy.astros[local.astroId];
		}
		return this;
	}

	// The star's view in the game's space sector.
	public StarSimulator simulator
	{
		get
		{
			return GameMain.data.spaceSector.starSimulators[this.index];
		}
	}

	// The sector's hives by their hive astro slot (hive astro id less the hive base): the star's eight orbits
	// each; null where no hive is.
	public EnemyDFHiveSystem[] dfHivesByAstro
	{
		get
		{
			EnemyDFHiveSystem[] sectorHives = GameMain.data.spaceSector.dfHives;
			EnemyDFHiveSystem[] hives = new EnemyDFHiveSystem[this.galaxy.starCount * EnemyDFHiveSystem.kMaxHivesPerStar];
			for (int i = 0; i < sectorHives.Length; i++)
			{
				if (sectorHives[i] != null)
				{
					hives[sectorHives[i].hiveAstroId - EnemyDFHiveSystem.kHiveAstroIdBase] = sectorHives[i];
				}
			}
			return hives;
		}
	}
}
