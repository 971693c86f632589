/*
 * One vein on a planet's surface: its type, the group (deposit) it belongs to and what is left in it.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct VeinData
{
	public int id;

	public EVeinType type;

	public int groupIndex;

	public int amount;

	public Vector3 pos;

	// The vein type's name as the enum spells it ("Iron", "Fireice").
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetEnumString(EVeinType type)
	{
		return type.ToString();
	}
}
