using System.Collections.Generic;
using UnityEngine;

// A GPU instancing property block: the builder points set on it go to its material property block when uploaded.
public class GPUIPropertyBlock
{
	public MaterialPropertyBlock block = new MaterialPropertyBlock();

	public List<Vector3> builders = new List<Vector3>();

	public void UploadGPUI()
	{
		Vector4[] points = new Vector4[this.builders.Count];
		for (int i = 0; i < points.Length; i++)
		{
			points[i] = this.builders[i];
		}
		this.block.SetInt("_BuilderCount", points.Length);
		if (points.Length > 0)
		{
			this.block.SetVectorArray("_BuilderPos", points);
		}
	}
}
