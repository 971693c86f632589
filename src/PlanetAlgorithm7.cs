/*
 * Overrides all three generation hooks. It holds vein vectors, vein types, a separate count and a
 * scratch Vector2 list, plus its own static diff helper.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlanetAlgorithm7 : PlanetAlgorithm
{
	public Vector3[] veinVectors;

	public EVeinType[] veinVectorTypes;

	/// <summary>
	/// The vein count is kept apart from both array lengths.
	/// </summary>
	public int veinVectorCount;

	/// <summary>
	/// This List&lt;Vector2&gt; is a public field with no initializer here, so it stays null until
	/// something assigns it.
	/// </summary>
	public List<Vector2> tmp_vecs;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void GenerateTerrain(double modX, double modY)
	{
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
	public static float diff(float a, float b)
	{
		return 0f;
	}
}
