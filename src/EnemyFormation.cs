using UnityEngine;

public struct EnemyFormationGroup
{
	public uint id;

	public Vector3 rpos;

	public Quaternion rrot;

	public float alt;
}

public struct EnemyFormationInst
{
	public uint state;

	public uint owner;

	public uint port;

	public Vector3 rpos;

	public Quaternion rrot;
}
