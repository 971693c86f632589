/*
 * Names four distribution kinds for a theme, numbered 0 to 3 in declared order.
 */
using UnityEngine;

public enum EThemeDistribute
{
	Default,
	Birth,
	Interstellar,
	Rare
}
