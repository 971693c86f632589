using System;
using UnityEngine;

/// <summary>
/// Overrides only terrain and vegetation generation, so vein generation falls to the
/// PlanetAlgorithm base, and it exposes a public double constant.
/// </summary>
public class PlanetAlgorithm14 : PlanetAlgorithm
{
	public const double LAVAWIDTH = 0.12;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			double num = this.Fbm(vector, 2.5 * modY, 4);
			double num3 = Math.Abs(num);
			double num2 = ((num3 < PlanetAlgorithm14.LAVAWIDTH) ? (-4.0 * (1.0 - num3 / PlanetAlgorithm14.LAVAWIDTH)) : (1.5 + this.Fbm(vector, 6.0, 3) * 4.0 + (num3 - PlanetAlgorithm14.LAVAWIDTH) * 12.0)) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 5.0) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 150, EVegeType.Stone, 0.5f, 25f, 1.1f);
	}
}
