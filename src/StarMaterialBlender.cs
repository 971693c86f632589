/*
 * Keeps Inspector-set material lists for stars: two arrays that pair a float with a Material,
 * three single materials and two arrays of property-name strings. GetInstMaterial maps a StarData
 * to a Material.
 */
using System;
using UnityEngine;

public class StarMaterialBlender : MonoBehaviour
{
	/// <summary>
	/// [Serializable] lets Unity show and store this struct as array elements in the Inspector.
	/// </summary>
	[Serializable]
	public struct SpectMaterial
	{
		public float colorParam;

		public Material material;
	}

	public SpectMaterial[] mainMaterials;

	public SpectMaterial[] giantMaterials;

	public Material neuMaterial;

	public Material wdrMaterial;

	public Material blhMaterial;

	public string[] floatPropNames;

	public string[] colorPropNames;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public Material GetInstMaterial(StarData star)
	{
		return default(Material);
	}
}
