/*
 * One queued order: a point target or an object target.
 */
using UnityEngine;

public class OrderNode
{
	public EOrderType type;

	public Vector3 target;

	public EObjectType objType;

	public int objId;

	public Vector3 objPos;

	public bool targetReached;
}
