/*
 * One planet (or moon) of a star: its orbit and spin, size, type and theme, and once it has been
 * modeled its raw surface data. Gas giants have no surface and are never modeled.
 */
using System;
using UnityEngine;

public class PlanetData
{
	public GalaxyData galaxy;

	public StarData star;

	/// <summary>
	/// Index in star.planets; id is star.id * 100 + index + 1 and is also the astro id.
	/// </summary>
	public int index;

	public int id;

	public int seed;

	public string name;

	public string overrideName;

	/// <summary>
	/// The id of the planet this one orbits as a moon, 0 when it orbits the star.
	/// </summary>
	public int orbitAround;

	public PlanetData orbitAroundPlanet;

	/// <summary>
	/// In AU, around the star or around orbitAroundPlanet.
	/// </summary>
	public float orbitRadius;

	/// <summary>
	/// Degrees.
	/// </summary>
	public float orbitInclination;

	public float orbitLongitude;

	public float orbitPhase;

	/// <summary>
	/// Seconds of game time.
	/// </summary>
	public double orbitalPeriod;

	public float obliquity;

	public double rotationPeriod;

	public float rotationPhase;

	public float radius;

	public float scale;

	public EPlanetType type;

	public EPlanetSingularity singularity;

	public int theme;

	public int algoId;

	public PlanetRaw data;

	public bool landed;

	// How near the planet is drawn and simulated now.
	public EPlanetRuntimeLODLevel runtimeLODLevel;

	// The pull at its surface, in m/s².
	public double gravity;

	// The main player arrives on the planet.
	public void OnArrive()
	{
		if (GameMain.data != null)
		{
			GameMain.data.ArrivePlanet(this);
		}
	}

	/// <summary>
	/// The place of this planet's factory in GameData.factories, -1 while it has none.
	/// </summary>
	public int factoryIndex = -1;

	private PlanetPhysics _physics;

	/// <summary>
	/// The physics of this planet, made on first use.
	/// </summary>
	public PlanetPhysics physics
	{
		get
		{
			if (this._physics == null)
			{
				this._physics = new PlanetPhysics();
				this._physics.planet = this;
			}
			return this._physics;
		}
	}

	/// <summary>
	/// The planet itself, as the holders of a planet (its physics, a player's planetData) name it.
	/// </summary>
	public PlanetData planet
	{
		get
		{
			return this;
		}
	}

	public PlanetFactory factory;

	// The factory system of the planet's factory.
	public FactorySystem factorySystem => this.factory.factorySystem;

	// What runs the planet's buildings: its factory, once made.
	public PlanetFactory controller
	{
		get
		{
			return this.factory;
		}
	}

	// The planet's veins by id, and the first slot never used.
	public VeinData[] veinPool = new VeinData[2];

	public int veinCursor = 1;

	public VectorLF3 uPosition;

	// Its id in the galaxy's astro table (the same as its planet id).
	public int astroId
	{
		get
		{
			return this.id;
		}
	}

	// Its surface grid, where the game shows it.
	public PlanetAuxData aux;

	public Quaternion runtimeRotation;

	public float realRadius
	{
		get
		{
			return this.radius * this.scale;
		}
	}

	/// <summary>
	/// The planets (moons) that orbit this planet, innermost first.
	/// </summary>
	public PlanetData[] sunOrbitPlanets
	{
		get
		{
			int count = 0;
			for (int i = 0; i < this.star.planetCount; i++)
			{
				if (this.star.planets[i].orbitAroundPlanet == this)
				{
					count++;
				}
			}
			PlanetData[] array = new PlanetData[count];
			int j = 0;
			for (int k = 0; k < this.star.planetCount; k++)
			{
				if (this.star.planets[k].orbitAroundPlanet == this)
				{
					array[j++] = this.star.planets[k];
				}
			}
			return array;
		}
	}

	public string displayName
	{
		get
		{
			return string.IsNullOrEmpty(this.overrideName) ? this.name : this.overrideName;
		}
	}

	// The planet's surface model is freed and drawn anew; the engine stand-in draws no surface.
	public void Free()
	{
	}

	public void RefreshSurfaceRender()
	{
	}

	public void RefreshDynamicPropertyDisplay()
	{
	}

	/// <summary>
	/// Places the planet on its circular orbit (inclined by orbitInclination about the line of
	/// orbitLongitude) and turns it about its tilted axis, for the game time in seconds. A moon's
	/// host must be placed first.
	/// </summary>
	public void UpdateRuntimePose(double time)
	{
		double num = (double)this.orbitPhase / 360.0 + time / this.orbitalPeriod;
		num = (num - Math.Floor(num)) * Math.PI * 2.0;
		double num2 = (double)this.orbitRadius * GalaxyData.AU;
		VectorLF3 v = new VectorLF3(Math.Cos(num) * num2, 0.0, Math.Sin(num) * num2);
		Quaternion q = Quaternion.AngleAxis(this.orbitLongitude, Vector3.up) * Quaternion.AngleAxis(this.orbitInclination, Vector3.forward);
		VectorLF3 vectorLF = (this.orbitAroundPlanet != null) ? this.orbitAroundPlanet.uPosition : this.star.uPosition;
		this.uPosition = vectorLF + VectorLF3.Rotate(q, v);
		double num3 = (double)this.rotationPhase / 360.0 + time / this.rotationPeriod;
		if ((this.singularity & EPlanetSingularity.ClockwiseRotate) != EPlanetSingularity.None)
		{
			num3 = -num3;
		}
		num3 = (num3 - Math.Floor(num3)) * 360.0;
		this.runtimeRotation = q * Quaternion.AngleAxis(this.obliquity, Vector3.forward) * Quaternion.AngleAxis((float)(-num3), Vector3.up);
	}

	// The enemies of the planet's combat cores whose class lies in the range; the planets of the build keep
	// no ground enemies: none.
	public EnemyData[] GetCombatCoreEnemiesByClass(int minClass, int maxClass)
	{
		return new EnemyData[0];
	}

	// Where the planet stands: its universe position and its turn.
	public AstroPose astroPose
	{
		get
		{
			return new AstroPose
			{
				uPos = this.uPosition,
				rot = this.runtimeRotation
			};
		}
	}

	// The shield falls over the grid points within the radius of the place (planet-local).
	public void AnnihilateShield(Vector3 pos, float radius, bool shootFx)
	{
		int[] indices = this.data.ShieldIndices;
		System.Collections.Generic.List<int> kept = new System.Collections.Generic.List<int>(indices.Length);
		for (int i = 0; i < indices.Length; i++)
		{
			int index = indices[i];
			if ((this.data.vertices[index] * this.data.heightData[index] - pos).magnitude > radius)
			{
				kept.Add(index);
			}
		}
		this.data.ShieldIndices = kept.ToArray();
	}

	// The shield stands again over the grid points given.
	public void RecalcShieldData(int[] shieldIndices)
	{
		this.data.ShieldIndices = (int[])shieldIndices.Clone();
	}
}
