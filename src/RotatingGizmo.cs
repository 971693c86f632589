/*
 * Every frame, Update moves this object to the target's position when a target is set. It also
 * applies the fixed world rotation given in Setup.
 */
using UnityEngine;

public class RotatingGizmo : MonoBehaviour
{
	public Transform target;
	public Quaternion rotation = Quaternion.identity;

	public void Setup(Transform _target, Quaternion _rotation)
	{
		this.target = _target;
		this.rotation = _rotation;
	}

	public void Update()
	{
		if (this.target != null)
		{
			base.transform.position = this.target.position;
		}
		// The rotation is still applied when there is no target.
		base.transform.rotation = this.rotation;
	}
}
