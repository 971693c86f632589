/*
 * Overrides terrain and vegetation generation and leaves veins to the base. It also declares its
 * own static diff, which callers elsewhere reach as PlanetAlgorithm5.diff.
 */
using UnityEngine;

public class PlanetAlgorithm5 : PlanetAlgorithm
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static float diff(float a, float b)
	{
		return 0f;
	}
}
