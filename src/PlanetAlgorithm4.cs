/*
 * Overrides terrain and vegetation generation and leaves veins to the base. It keeps a Vector4
 * array and a double array, plus an int constant that is not used to size either array.
 */
using UnityEngine;

public class PlanetAlgorithm4 : PlanetAlgorithm
{
	public const int kCircleCount = 80;

	public Vector4[] circles;

	public double[] heights;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
	}
}
