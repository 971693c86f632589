/*
 * Subclasses AchievementDeterminator with an integer offensiveTotal and a constant
 * kCheckAllTickRate of 120.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class ACH_GlobalOffensive : AchievementDeterminator
{
	public int offensiveTotal;

	public const int kCheckAllTickRate = 120;
}
