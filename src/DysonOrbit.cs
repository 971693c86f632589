using System.Collections.Generic;
using UnityEngine;

// A swarm orbit as the editor panels see it: its sphere, the layer it is drawn at, its id and radius.
public class DysonOrbit
{
	public DysonSphere sphere;
	public DysonSphereLayer layer;
	public int id;
	public float radius;
	public float inclination;
	public int frameCount;
	public int capacity;
	public int sailCount;
	public List<DysonNode> nodes = new List<DysonNode>();
	public List<DysonFrame> frames = new List<DysonFrame>();

	public DysonOrbit(DysonSphere sphere, DysonSphereLayer layer, int id, float radius, float inclination)
	{
		this.sphere = sphere;
		this.layer = layer;
		this.id = id;
		this.radius = radius;
		this.inclination = inclination;
	}

	public static implicit operator DysonOrbit(SailOrbit orbit)
	{
		return new DysonOrbit(null, null, orbit.id, orbit.radius, orbit.inclination);
	}
}
