using UnityEngine;

// On a camera that looks at the galaxy: turns universe positions into the map's positions, scaled about its origin.
public class CameraGalaxyAux : MonoBehaviour
{
	public VectorLF3 origin;

	public double scale = 1.0;

	public Vector3 PositionU2P(VectorLF3 uPos)
	{
		return (Vector3)((uPos - this.origin) * this.scale);
	}
}
