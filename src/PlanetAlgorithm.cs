/*
 * The base of the planet generation algorithms. PlanetModelingManager picks one by the planet's
 * algoId, resets it with the planet's seed, and calls GenerateTerrain, GenerateVegetables and
 * GenerateVeins in that order over planet.data. The base gives a smooth sphere, no vegetation, and
 * vein groups of the planet type's kinds; the helpers below (seeded noise, scattering, vein
 * groups) are shared by the algorithms.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlanetAlgorithm
{
	public int seed;

	public PlanetData planet;

	public void Reset(int _seed, PlanetData _planet)
	{
		this.seed = _seed;
		this.planet = _planet;
	}

	/// <summary>
	/// modX scales the height of the relief and modY the size of its features (1 and 1 give the
	/// algorithm's own look).
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			data.heightData[i] = realRadius;
			data.biomoData[i] = 1;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void GenerateVegetables()
	{
		PlanetRaw data = this.planet.data;
		Array.Clear(data.vegePool, 0, data.vegePool.Length);
		data.vegeCursor = 1;
	}

	/// <summary>
	/// Places 6 to 11 vein groups of the planet type's kinds on land, each of 4 to 11 veins.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void GenerateVeins()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed ^ 0x3a5c9e1);
		EVeinType[] array = PlanetAlgorithm.VeinKinds(this.planet.type);
		List<Vector2> list = new List<Vector2>();
		int num = 6 + dotNet35Random.Next(6);
		for (int i = 0; i < num; i++)
		{
			Vector3 center = this.RandomLandDirection(dotNet35Random, 0f);
			EVeinType type = (i < array.Length) ? array[i] : array[dotNet35Random.Next(array.Length)];
			this.MakeVeinOffsets(dotNet35Random, 4 + dotNet35Random.Next(8), list);
			this.PlaceVeinGroup(center, type, i + 1, list, this.VeinAmount(dotNet35Random));
		}
	}

	/// <summary>
	/// The vein kinds that a planet of this type holds; the first ones are the surest.
	/// </summary>
	public static EVeinType[] VeinKinds(EPlanetType type)
	{
		switch (type)
		{
		case EPlanetType.Ocean:
			return new EVeinType[] { EVeinType.Iron, EVeinType.Copper, EVeinType.Stone, EVeinType.Coal, EVeinType.Silicium, EVeinType.Oil };
		case EPlanetType.Vocano:
			return new EVeinType[] { EVeinType.Iron, EVeinType.Titanium, EVeinType.Coal, EVeinType.Fireice, EVeinType.Stone };
		case EPlanetType.Desert:
			return new EVeinType[] { EVeinType.Iron, EVeinType.Copper, EVeinType.Silicium, EVeinType.Stone, EVeinType.Titanium, EVeinType.Diamond };
		case EPlanetType.Ice:
			return new EVeinType[] { EVeinType.Iron, EVeinType.Stone, EVeinType.Silicium, EVeinType.Fireice, EVeinType.Crysrub };
		default:
			return new EVeinType[] { EVeinType.Iron, EVeinType.Stone };
		}
	}

	/// <summary>
	/// Seeded value noise on the integer lattice, smoothly interpolated; in [-1, 1].
	/// </summary>
	protected double Noise(double x, double y, double z)
	{
		double num = Math.Floor(x);
		double num2 = Math.Floor(y);
		double num3 = Math.Floor(z);
		int num4 = (int)num;
		int num5 = (int)num2;
		int num6 = (int)num3;
		double t = PlanetAlgorithm.Fade(x - num);
		double t2 = PlanetAlgorithm.Fade(y - num2);
		double t3 = PlanetAlgorithm.Fade(z - num3);
		double a = PlanetAlgorithm.Mix(this.Lattice(num4, num5, num6), this.Lattice(num4 + 1, num5, num6), t);
		double b = PlanetAlgorithm.Mix(this.Lattice(num4, num5 + 1, num6), this.Lattice(num4 + 1, num5 + 1, num6), t);
		double a2 = PlanetAlgorithm.Mix(this.Lattice(num4, num5, num6 + 1), this.Lattice(num4 + 1, num5, num6 + 1), t);
		double b2 = PlanetAlgorithm.Mix(this.Lattice(num4, num5 + 1, num6 + 1), this.Lattice(num4 + 1, num5 + 1, num6 + 1), t);
		return PlanetAlgorithm.Mix(PlanetAlgorithm.Mix(a, b, t2), PlanetAlgorithm.Mix(a2, b2, t2), t3);
	}

	/// <summary>
	/// Fractal sum of octaves of Noise over the unit direction v at base frequency freq; about
	/// [-1, 1].
	/// </summary>
	protected double Fbm(Vector3 v, double freq, int octaves)
	{
		double num = 0.0;
		double num2 = 1.0;
		double num3 = 0.0;
		for (int i = 0; i < octaves; i++)
		{
			num += this.Noise((double)v.x * freq + (double)(i * 17), (double)v.y * freq - (double)(i * 31), (double)v.z * freq + (double)(i * 7)) * num2;
			num3 += num2;
			num2 *= 0.5;
			freq *= 2.0;
		}
		return num / num3;
	}

	private double Lattice(int x, int y, int z)
	{
		uint num = (uint)(x * 73856093) ^ (uint)(y * 19349663) ^ (uint)(z * 83492791) ^ (uint)this.seed;
		num ^= num >> 13;
		num *= 1274126177u;
		num ^= num >> 16;
		return (double)num / 2147483647.5 - 1.0;
	}

	private static double Fade(double t)
	{
		return t * t * (3.0 - 2.0 * t);
	}

	private static double Mix(double a, double b, double t)
	{
		return a + (b - a) * t;
	}

	/// <summary>
	/// A random unit direction whose surface stands at least minHeight above the radius; after
	/// 32 misses the last direction tried.
	/// </summary>
	protected Vector3 RandomLandDirection(DotNet35Random rand, float minHeight)
	{
		PlanetRaw data = this.planet.data;
		Vector3 vector = Vector3.up;
		for (int i = 0; i < 32; i++)
		{
			double num = rand.NextDouble() * 2.0 - 1.0;
			double num2 = rand.NextDouble() * Math.PI * 2.0;
			double num3 = Math.Sqrt(1.0 - num * num);
			vector = new Vector3((float)(num3 * Math.Cos(num2)), (float)num, (float)(num3 * Math.Sin(num2)));
			if (data.QueryHeight(vector) >= this.planet.realRadius + minHeight)
			{
				break;
			}
		}
		return vector;
	}

	/// <summary>
	/// Scatters up to count pieces of vegetation of this type on spots whose height above the
	/// radius lies in [minHeight, maxHeight].
	/// </summary>
	protected void ScatterVegetables(DotNet35Random rand, int count, EVegeType type, float minHeight, float maxHeight, float scale)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < count; i++)
		{
			double num = rand.NextDouble() * 2.0 - 1.0;
			double num2 = rand.NextDouble() * Math.PI * 2.0;
			double num3 = Math.Sqrt(1.0 - num * num);
			Vector3 vector = new Vector3((float)(num3 * Math.Cos(num2)), (float)num, (float)(num3 * Math.Sin(num2)));
			float num4 = data.QueryHeight(vector);
			if (num4 - realRadius < minHeight || num4 - realRadius > maxHeight)
			{
				continue;
			}
			data.AddVegeData(new VegeData
			{
				type = type,
				pos = vector * num4,
				rot = Quaternion.FromToRotation(Vector3.up, vector) * Quaternion.AngleAxis((float)(rand.NextDouble() * 360.0), Vector3.up),
				scl = scale * (0.7f + (float)rand.NextDouble() * 0.6f)
			});
		}
	}

	/// <summary>
	/// Fills offsets with count points of a group, in metres on the surface: one at the centre
	/// and the rest on a spiral, each about 2.5 m from its neighbours.
	/// </summary>
	protected void MakeVeinOffsets(DotNet35Random rand, int count, List<Vector2> offsets)
	{
		offsets.Clear();
		double num = rand.NextDouble() * Math.PI * 2.0;
		for (int i = 0; i < count; i++)
		{
			double num2 = 2.5 * Math.Sqrt((double)i);
			double num3 = num + (double)i * 2.399963;
			offsets.Add(new Vector2((float)(num2 * Math.Cos(num3)), (float)(num2 * Math.Sin(num3))));
		}
	}

	/// <summary>
	/// Puts one vein at each offset around center (offsets in metres on the tangent plane), set on
	/// the surface, each holding amount.
	/// </summary>
	protected void PlaceVeinGroup(Vector3 center, EVeinType type, int groupIndex, List<Vector2> offsets, int amount)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		Vector3 normalized = center.normalized;
		Vector3 vector = Vector3.Cross(normalized, (Mathf.Abs(normalized.y) < 0.9f) ? Vector3.up : Vector3.right).normalized;
		Vector3 vector2 = Vector3.Cross(normalized, vector);
		for (int i = 0; i < offsets.Count; i++)
		{
			Vector3 normalized2 = (normalized * realRadius + vector * offsets[i].x + vector2 * offsets[i].y).normalized;
			data.AddVeinData(new VeinData
			{
				type = type,
				groupIndex = groupIndex,
				amount = amount,
				pos = normalized2 * data.QueryHeight(normalized2)
			});
		}
	}

	/// <summary>
	/// The amount of one vein: 5000 to 15000 scaled by the star's resource coefficient.
	/// </summary>
	protected int VeinAmount(DotNet35Random rand)
	{
		double num = 5000.0 + rand.NextDouble() * 10000.0;
		return (int)(num * (double)this.planet.star.resourceCoef);
	}
}
