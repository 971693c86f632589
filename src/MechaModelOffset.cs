using UnityEngine;

public class MechaModelOffset
{
	// Whether the model is to be shown in the hangar (for a snapshot), and how far it is moved from its place.
	public bool enterHangar;

	public Vector3 offset;
}
