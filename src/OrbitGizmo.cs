using UnityEngine;

// The gizmo that draws a swarm orbit: its model's bounds place an ejector's rail pivot.
public class OrbitGizmo
{
	public static Mesh model = new Mesh();
}
