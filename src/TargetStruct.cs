using UnityEngine;

/// <summary>
/// A target a skill finds or holds: its id, the kind of object it is (idType), its place, and how far
/// the nearest enemy is. It is valid once it has a kind.
/// </summary>
public struct TargetStruct
{
	public int id;

	public int idType;

	public Vector3 pos;

	public float enemyDistance;

	public bool hasValidType
	{
		get
		{
			return this.idType > 0;
		}
	}
}
