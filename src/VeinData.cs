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

	// A vein of the type in a group of the group's type needs a shield over it (all but oil, whose group type is
	// Oil, are mined down and need one).
	public static bool NeedCoverForProtection(EVeinType type, EVeinType groupType)
	{
		return type != EVeinType.Oil && groupType != EVeinType.Oil;
	}

	// The vein type's name as the enum spells it ("Iron", "Fireice").
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetEnumString(EVeinType type)
	{
		return type.ToString();
	}
}
