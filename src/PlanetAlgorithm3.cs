using System;
using UnityEngine;

/// <summary>
/// Overrides terrain and vegetation generation and keeps base vein generation. It also adds an
/// instance Lerp helper that takes a, b and t in that order, so callers must pass the two endpoints
/// before the blend value.
/// </summary>
public class PlanetAlgorithm3 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			double num = this.Fbm(vector, 1.5 * modY, 4) * 3.0;
			double num3 = 1.0 - Math.Abs(this.Fbm(vector, 3.0 * modY, 5));
			double num4 = (double)Mathf.Clamp01((float)(this.Fbm(vector, 1.2 * modY, 3) * 2.5 + 0.5));
			double num2 = this.Lerp(num - 2.0, num3 * num3 * 18.0 - 2.0, num4 * num4) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num4 < 0.5) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public double Lerp(double a, double b, double t)
	{
		return a + (b - a) * t;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 450, EVegeType.Tree, 0.2f, 6f, 1f);
		this.ScatterVegetables(dotNet35Random, 200, EVegeType.Stone, 6f, 20f, 1.3f);
	}
}
