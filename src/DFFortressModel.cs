using UnityEngine;

// The model of a fortress: the pose of the astro it stands at and its place about that astro.
public class DFFortressModel : MonoBehaviour
{
	public AstroPose astroPose;

	public Vector3 position;
}
