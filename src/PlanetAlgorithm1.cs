using UnityEngine;

/// <summary>
/// Overrides terrain and vegetation generation and leaves veins to the base class. Its static diff
/// helper belongs to this class alone, separate from the other algorithms' diff methods.
/// </summary>
public class PlanetAlgorithm1 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			float num = (float)this.Fbm(vector, 2.5 * modY, 5);
			float num3 = 1f - PlanetAlgorithm1.diff(num, 0f) * 2.5f;
			double num2 = (this.Fbm(vector, 0.7 * modY, 3) * 6.0 + (double)(num3 * num3) * 9.0 - 3.0) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 5.0) ? 1 : 2));
		}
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
		this.ScatterVegetables(dotNet35Random, 450, EVegeType.Tree, 0.3f, 7f, 1f);
		this.ScatterVegetables(dotNet35Random, 150, EVegeType.Stone, 4f, 15f, 1.2f);
	}
}
