/*
 * Overrides all three generation hooks and adds ComputeRawBiomo, which writes no return value,
 * beside a float array named notClampedBiomo. It carries the same vein-vector fields as the other
 * vein-generating algorithms and declares its own Remap and static diff helpers.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlanetAlgorithm13 : PlanetAlgorithm
{
	public Vector3[] veinVectors;

	public EVeinType[] veinVectorTypes;

	/// <summary>
	/// The vein count is a separate int, not derived from the lengths of veinVectors or
	/// veinVectorTypes.
	/// </summary>
	public int veinVectorCount;

	public List<Vector2> tmp_vecs;

	public float[] notClampedBiomo;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public double Remap(double sourceMin, double sourceMax, double targetMin, double targetMax, double x)
	{
		return 0.0;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static float diff(float a, float b)
	{
		return 0f;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVegetables()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVeins()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ComputeRawBiomo()
	{
	}
}
