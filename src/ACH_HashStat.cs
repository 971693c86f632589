/*
 * Subclasses AchievementDeterminator, adding an integer level and a long speed field.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class ACH_HashStat : AchievementDeterminator
{
	public int level;
	public long speed;
}
