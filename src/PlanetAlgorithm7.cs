/*
 * Overrides all three generation hooks. It holds vein vectors, vein types, a separate count and a
 * scratch Vector2 list, plus its own static diff helper.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlanetAlgorithm7 : PlanetAlgorithm
{
	public Vector3[] veinVectors;

	public EVeinType[] veinVectorTypes;

	/// <summary>
	/// The vein count is kept apart from both array lengths.
	/// </summary>
	public int veinVectorCount;

	/// <summary>
	/// This List&lt;Vector2&gt; is a public field with no initializer here, so it stays null until
	/// something assigns it.
	/// </summary>
	public List<Vector2> tmp_vecs;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			double num = (this.Fbm(vector, 2.2 * modY, 6) * 22.0 - 5.0) * modX;
			double num2 = (PlanetAlgorithm7.diff((float)num, 0f) < 1f) ? (num * 0.5) : num;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 4.0) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 600, EVegeType.Tree, 0.8f, 10f, 1f);
		this.ScatterVegetables(dotNet35Random, 80, EVegeType.Stone, 0f, 1f, 0.7f);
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
			this.veinVectors[i] = this.RandomLandDirection(dotNet35Random, 1f);
			this.veinVectorTypes[i] = (i < array.Length) ? array[i] : array[dotNet35Random.Next(array.Length)];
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
	public static float diff(float a, float b)
	{
		return (a > b) ? (a - b) : (b - a);
	}
}
