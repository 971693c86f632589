using UnityEngine;

// The input cursor in the world: the plane through the place under the mouse that faces the main camera.
public class InputCursor
{
	public void Get3dCoord(out Plane plane)
	{
		Camera camera = Camera.main;
		if (camera == null)
		{
			plane = new Plane(Vector3.up, Vector3.zero);
			return;
		}
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		plane = new Plane(-camera.transform.forward, ray.origin);
	}
}
