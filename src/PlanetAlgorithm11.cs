/*
 * Overrides terrain, vegetation and vein generation, and keeps arrays of vein vectors and vein
 * types plus a separate count and a scratch list of Vector2. Remap is an instance helper that
 * takes two ranges and a value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlanetAlgorithm11 : PlanetAlgorithm
{
	public Vector3[] veinVectors;

	public EVeinType[] veinVectorTypes;

	/// <summary>
	/// This count is stored separately from the array lengths, so it is not tied to either array's
	/// size.
	/// </summary>
	public int veinVectorCount;

	public List<Vector2> tmp_vecs;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			double num = this.Fbm(vector, 1.6 * modY, 5);
			double num2 = this.Remap(-0.6, 0.6, -6.0, 12.0, num) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 6.0) ? 1 : 2));
		}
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
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 300, EVegeType.Ice, 0f, 12f, 1f);
		this.ScatterVegetables(dotNet35Random, 80, EVegeType.Stone, 0f, 12f, 1f);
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
			this.veinVectorTypes[i] = (i < array.Length) ? array[i] : array[dotNet35Random.Next(array.Length)];
		}
		if (this.tmp_vecs == null)
		{
			this.tmp_vecs = new List<Vector2>();
		}
		for (int j = 0; j < this.veinVectorCount; j++)
		{
			this.MakeVeinOffsets(dotNet35Random, 4 + dotNet35Random.Next(8), this.tmp_vecs);
			this.PlaceVeinGroup(this.veinVectors[j], this.veinVectorTypes[j], j + 1, this.tmp_vecs, (int)((double)this.VeinAmount(dotNet35Random) * this.Remap(0.0, 1.0, 0.8, 1.5, (double)Math.Abs(this.veinVectors[j].y))));
		}
	}
}
