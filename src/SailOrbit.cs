/*
 * Data of one sail orbit: radius, orientation, sail count and enabled flag.
 */
using UnityEngine;

public struct SailOrbit
{
	public int id;

	public float radius;

	public Quaternion rotation;

	public Vector3 up;

	public int count;

	public bool enabled;

	public Color color;

	public float inclination;

	// The longitude of the ascending node.
	public float lan;

	public SailOrbit.Node node;

	// The sails' progress along the orbit.
	public struct Node
	{
		public float percent;
		public int porder;
		public int pn;
	}
}
