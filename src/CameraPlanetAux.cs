using UnityEngine;

// On a camera that looks at a planet: turns universe positions into the planet's own frame.
public class CameraPlanetAux : MonoBehaviour
{
	public PlanetData planet;

	// The position in the planet's frame (its centre at zero, turned with it), the universe position itself when there is no planet.
	public Vector3 uPosToLocalPos_auto(VectorLF3 uPos)
	{
		if (this.planet == null)
		{
			return (Vector3)uPos;
		}
		return Quaternion.Inverse(this.planet.runtimeRotation) * (Vector3)(uPos - this.planet.uPosition);
	}
}
