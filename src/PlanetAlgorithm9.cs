using UnityEngine;

/// <summary>
/// Overrides terrain and vegetation generation and keeps base vein generation. Its static diff is
/// declared here and is independent of the other classes' diff methods.
/// </summary>
public class PlanetAlgorithm9 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			float num = (float)this.Fbm(vector, 2.0 * modY, 5);
			float num3 = PlanetAlgorithm9.diff(num, 0f);
			double num2 = ((num3 < 0.08f) ? (-8.0 * (1.0 - (double)num3 / 0.08)) : (2.0 + (double)num * 6.0)) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 4.0) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 120, EVegeType.Stone, 0f, 20f, 1f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static float diff(float a, float b)
	{
		return (a > b) ? (a - b) : (b - a);
	}
}
