/*
 * Each Update moves this object to the target's world position; while no target is set, it stays
 * where it is.
 */
using UnityEngine;

public class MovingGizmo : MonoBehaviour
{
	public Transform target;

	public void Setup(Transform _target)
	{
		this.target = _target;
	}

	public void Update()
	{
		if (this.target != null)
		{
			base.transform.position = this.target.position;
		}
	}
}
