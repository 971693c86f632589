using UnityEngine;

// The parameters of a swarm orbit that an edit gives the swarm.
public struct DysonOrbitData
{
	public int id;
	public float radius;
	public float inclination;
	public VectorLF3 launchStart;
	public VectorLF3 launchEnd;
	public double omega;
	public float lan;
	public float phase;
	public Color color;
	public float el2;
	public int order;
}
