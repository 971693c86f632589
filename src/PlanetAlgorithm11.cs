/*
 * Overrides terrain, vegetation and vein generation, and keeps arrays of vein vectors and vein
 * types plus a separate count and a scratch list of Vector2. Remap is an instance helper that
 * takes two ranges and a value.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlanetAlgorithm11 : PlanetAlgorithm
{
	public Vector3[] veinVectors;

	public EVeinType[] veinVectorTypes;

	/// <summary>
	/// This count is stored separately from the array lengths, so it is not tied to either array's
	/// size.
	/// </summary>
	public int veinVectorCount;

	public List<Vector2> tmp_vecs;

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
	public override void GenerateVegetables()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateVeins()
	{
	}
}
