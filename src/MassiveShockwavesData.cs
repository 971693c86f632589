using UnityEngine;

// The shockwave a scene shows when the fortress fires: where it stands, how opaque and its colour over time.
public class MassiveShockwavesData
{
	public Transform actualShockwave;

	public float alphaMul;

	public AnimationCurve colorCurve = new AnimationCurve();
}
