/*
 * Every frame, Update sets the object's local position and scale, relative to its parent, to the
 * center and size from Setup.
 */
using UnityEngine;

public class ScalingGizmo : MonoBehaviour
{
	public Vector3 center;
	public Vector3 size = Vector3.one;

	public void Setup(Vector3 _center, Vector3 _size)
	{
		this.center = _center;
		this.size = _size;
	}

	public void Update()
	{
		base.transform.localPosition = this.center;
		base.transform.localScale = this.size;
	}
}
