using UnityEngine;

/// <summary>
/// Overrides only terrain and vegetation generation. Vein generation comes from the PlanetAlgorithm
/// base.
/// </summary>
public class PlanetAlgorithm2 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			double num = this.Fbm(vector, 1.2 * modY, 6);
			double num2 = ((num > 0.0) ? (num * 25.0) : (num * 30.0)) * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 6.0) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 500, EVegeType.Tree, 0.5f, 8f, 1f);
		this.ScatterVegetables(dotNet35Random, 120, EVegeType.Stone, 0f, 20f, 1f);
	}
}
