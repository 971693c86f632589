/*
 * Overrides terrain and vegetation generation and leaves veins to the base. It also declares its
 * own static diff, which callers elsewhere reach as PlanetAlgorithm5.diff.
 */
using System;
using UnityEngine;

public class PlanetAlgorithm5 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			float num = (float)this.Fbm(vector, 1.0 * modY, 3);
			double num3 = Math.Sin(((double)vector.x * 0.8 + (double)vector.z * 0.6) * 40.0 * modY + (double)num * 6.0);
			float num4 = PlanetAlgorithm5.diff((float)num3, 1f);
			double num2 = ((1.0 - (double)num4) * 2.0 + (double)num * 5.0) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num < -0.3f) ? 0 : ((num < 0.4f) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 80, EVegeType.Stone, -10f, 20f, 1f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static float diff(float a, float b)
	{
		return (a > b) ? (a - b) : (b - a);
	}
}
