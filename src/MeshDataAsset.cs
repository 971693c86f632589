/*
 * An asset pairing raw mesh bytes with render materials, blueprint materials and per-submesh
 * blueprint ignore flags.
 */
using UnityEngine;

public class MeshDataAsset : ScriptableObject
{
	public byte[] bytes;

	public Material[] materials;

	public Material[] blueprintMaterials;

	public bool[] blueprintSubmeshIgnores;
}
