using UnityEngine;

// The mask drawn over a star: its mesh and the property block the scenes set on it.
public class StarMaskRenderer
{
	public MeshRenderer partMesh;

	public MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
}
