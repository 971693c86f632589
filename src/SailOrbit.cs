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

	// The orbit's end node: its distances from the star, the star's and the orbit's radius; and the orbit's name
	// as the windows show it.
	public global::Node endNode
	{
		get
		{
			return new global::Node { cout = 2, data = new float[] { 0f, this.radius } };
		}
	}

	public string displayName
	{
		get
		{
			return "轨道".Translate() + " " + this.id.ToString();
		}
	}
}
