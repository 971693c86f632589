/*
 * A ScriptableObject asset holding three strings: material and mesh references and a layer name.
 */
using UnityEngine;

public class RenderableObjectDesc : ScriptableObject
{
	public string materialAssetRef;

	public string meshAssetRef;

	public string layerName;
}
