using UnityEngine;

// The vapor drawn about a star: its mesh.
public class StarVaporRenderer
{
	public MeshRenderer mesh;
}
