/*
 * Overrides terrain and vegetation generation and leaves veins to the base. It keeps a Vector4
 * array and a double array, plus an int constant that is not used to size either array.
 */
using System;
using UnityEngine;

public class PlanetAlgorithm4 : PlanetAlgorithm
{
	public const int kCircleCount = 80;

	public Vector4[] circles;

	public double[] heights;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
		PlanetRaw data = this.planet.data;
		float realRadius = this.planet.realRadius;
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed);
		int num = 40 + dotNet35Random.Next(41);
		this.circles = new Vector4[num];
		for (int i = 0; i < num; i++)
		{
			double num2 = dotNet35Random.NextDouble() * 2.0 - 1.0;
			double num3 = dotNet35Random.NextDouble() * Math.PI * 2.0;
			double num4 = Math.Sqrt(1.0 - num2 * num2);
			double num5 = dotNet35Random.NextDouble();
			this.circles[i] = new Vector4((float)(num4 * Math.Cos(num3)), (float)num2, (float)(num4 * Math.Sin(num3)), (float)((0.03 + 0.22 * num5 * num5 * num5) / modY));
		}
		this.heights = new double[data.dataLength];
		for (int j = 0; j < data.dataLength; j++)
		{
			Vector3 vector = data.vertices[j];
			double num6 = this.Fbm(vector, 2.0 * modY, 4) * 2.5;
			byte b = 1;
			for (int k = 0; k < num; k++)
			{
				Vector4 vector2 = this.circles[k];
				double num7 = (double)(vector.x * vector2.x + vector.y * vector2.y + vector.z * vector2.z);
				double num8 = Math.Acos(Math.Max(-1.0, Math.Min(1.0, num7))) / (double)vector2.w;
				double num9 = (double)(vector2.w * realRadius) * 0.15;
				if (num8 < 1.0)
				{
					num6 -= num9 * (1.0 - num8 * num8);
					b = 0;
				}
				else if (num8 < 1.5)
				{
					num6 += num9 * 0.35 * (1.0 - (num8 - 1.0) / 0.5);
					if (b == 1)
					{
						b = 2;
					}
				}
			}
			this.heights[j] = num6 * modX;
			data.heightData[j] = realRadius + (float)this.heights[j];
			data.biomoData[j] = b;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
		DotNet35Random dotNet35Random = new DotNet35Random(this.seed + 1);
		this.ScatterVegetables(dotNet35Random, 250, EVegeType.Stone, -30f, 30f, 1.2f);
	}
}
