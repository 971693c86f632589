using UnityEngine;

/// <summary>
/// Overrides only terrain and vegetation generation. Vein generation stays with the PlanetAlgorithm
/// base.
/// </summary>
public class PlanetAlgorithm8 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			double num = this.Fbm(vector, 3.0 * modY, 5);
			double num2 = (num * 18.0 - 3.0) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 3.0) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 600, EVegeType.Tree, 0.3f, 4f, 0.9f);
		this.ScatterVegetables(dotNet35Random, 100, EVegeType.Stone, 0f, 1.5f, 0.8f);
	}
}
