/*
 * One vein on a planet's surface: its type, the group (deposit) it belongs to and what is left in it.
 */
using UnityEngine;

public struct VeinData
{
	public int id;

	public EVeinType type;

	public int groupIndex;

	public int amount;

	public Vector3 pos;
}
