using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Overrides all three generation hooks of PlanetAlgorithm: terrain, vegetation and veins.
/// GenerateTerrain takes two doubles, modX and modY, from its caller.
/// </summary>
public class PlanetAlgorithm0 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		for (int i = 0; i < data.dataLength; i++)
		{
			Vector3 vector = data.vertices[i];
			double num = this.Fbm(vector, 2.0 * modY, 5);
			double num2 = num * 10.0 * modX;
			data.heightData[i] = realRadius + (float)num2;
			data.biomoData[i] = (byte)((num2 < 0.0) ? 0 : ((num2 < 4.0) ? 1 : 2));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 400, EVegeType.Tree, 0.5f, 5f, 1f);
		this.ScatterVegetables(dotNet35Random, 120, EVegeType.Stone, 0f, 12f, 1f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVeins()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed ^ 0x1d2c3b4);
		EVeinType[] array = PlanetAlgorithm.VeinKinds(this.planet.type);
		List<Vector2> list = new List<Vector2>();
		for (int i = 0; i < array.Length; i++)
		{
			Vector3 center = this.RandomLandDirection(dotNet35Random, 0.5f);
			this.MakeVeinOffsets(dotNet35Random, 6 + dotNet35Random.Next(6), list);
			this.PlaceVeinGroup(center, array[i], i + 1, list, this.VeinAmount(dotNet35Random));
		}
	}
}
