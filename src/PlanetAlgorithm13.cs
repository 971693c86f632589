/*
 * Overrides all three generation hooks and adds ComputeRawBiomo, which writes no return value,
 * beside a float array named notClampedBiomo. It carries the same vein-vector fields as the other
 * vein-generating algorithms and declares its own Remap and static diff helpers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlanetAlgorithm13 : PlanetAlgorithm
{
	public Vector3[] veinVectors;

	public EVeinType[] veinVectorTypes;

	/// <summary>
	/// The vein count is a separate int, not derived from the lengths of veinVectors or
	/// veinVectorTypes.
	/// </summary>
	public int veinVectorCount;

	public List<Vector2> tmp_vecs;

	public float[] notClampedBiomo;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		this.notClampedBiomo = new float[data.dataLength];
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			double num = this.Fbm(vector, 1.4 * modY, 6);
			float num2 = 1f - PlanetAlgorithm13.diff((float)this.Fbm(vector, 3.5 * modY, 4), 0f) * 2f;
			double num3 = (num * 20.0 + (double)(num2 * num2 * num2) * 10.0 * Math.Max(0.0, num + 0.3)) * modX;
			data.heightData[i] = realRadius + (float)num3;
			this.notClampedBiomo[i] = (float)this.Remap(-4.0, 12.0, 0.0, 2.0, num3);
		}
		this.ComputeRawBiomo();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public double Remap(double sourceMin, double sourceMax, double targetMin, double targetMax, double x)
	{
		if (sourceMax == sourceMin)
		{
			return targetMin;
		}
		return targetMin + (x - sourceMin) / (sourceMax - sourceMin) * (targetMax - targetMin);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static float diff(float a, float b)
	{
		return (a > b) ? (a - b) : (b - a);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 400, EVegeType.Tree, 0f, 8f, 1f);
		this.ScatterVegetables(dotNet35Random, 200, EVegeType.Stone, 6f, 30f, 1.3f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVeins()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed ^ 0x2b7e151);
		EVeinType[] array = PlanetAlgorithm.VeinKinds(this.planet.type);
		this.veinVectorCount = array.Length + dotNet35Random.Next(3);
		this.veinVectors = new Vector3[this.veinVectorCount];
		this.veinVectorTypes = new EVeinType[this.veinVectorCount];
		for (int i = 0; i < this.veinVectorCount; i++)
		{
			this.veinVectors[i] = this.RandomLandDirection(dotNet35Random, 0f);
			this.veinVectorTypes[i] = (this.planet.data.QueryHeight(this.veinVectors[i]) - this.planet.realRadius > 8f && dotNet35Random.Next(2) == 0) ? EVeinType.Titanium : ((i < array.Length) ? array[i] : array[dotNet35Random.Next(array.Length)]);
		}
		if (this.tmp_vecs == null)
		{
			this.tmp_vecs = new List<Vector2>();
		}
		for (int j = 0; j < this.veinVectorCount; j++)
		{
			this.MakeVeinOffsets(dotNet35Random, 4 + dotNet35Random.Next(8), this.tmp_vecs);
			this.PlaceVeinGroup(this.veinVectors[j], this.veinVectorTypes[j], j + 1, this.tmp_vecs, this.VeinAmount(dotNet35Random));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ComputeRawBiomo()
	{
		PlanetRaw data = this.planet.data;
		for (int i = 0; i < data.dataLength; i++)
		{
			data.biomoData[i] = (byte)Mathf.Clamp(Mathf.RoundToInt(this.notClampedBiomo[i]), 0, 2);
		}
	}
}
