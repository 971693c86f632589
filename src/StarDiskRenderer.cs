using UnityEngine;

// The disk drawn for a star's light: its mesh.
public class StarDiskRenderer
{
	public MeshRenderer partMesh;
}
