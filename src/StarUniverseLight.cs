using UnityEngine;

// A star's light in the universe view: its mesh.
public class StarUniverseLight
{
	public MeshRenderer mesh;
}
