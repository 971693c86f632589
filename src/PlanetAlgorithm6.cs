using UnityEngine;

/// <summary>
/// Overrides terrain and vegetation generation and keeps base vein generation. Its static diff is
/// declared here, separate from the same-named helpers in the other algorithms.
/// </summary>
public class PlanetAlgorithm6 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			float num = (float)(this.Fbm(vector, 1.8 * modY, 5) * 16.0);
			float num3 = Mathf.Floor(num / 4f) * 4f;
			float num4 = PlanetAlgorithm6.diff(num, num3);
			double num2 = (double)(num3 + Mathf.Clamp01(num4 - 3f) * 4f) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 8.0) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 150, EVegeType.Stone, 0f, 30f, 1.2f);
		this.ScatterVegetables(dotNet35Random, 60, EVegeType.Tree, 0f, 3f, 0.6f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static float diff(float a, float b)
	{
		return (a > b) ? (a - b) : (b - a);
	}
}
