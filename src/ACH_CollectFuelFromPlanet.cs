/*
 * Subclasses AchievementDeterminator, holding an item id, planet type, percent, target count, flag
 * and earlier count.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class ACH_CollectFuelFromPlanet : AchievementDeterminator
{
	public int colItemId;
	public EPlanetType planetType;
	public double percent;
	public int tarCount;
	public bool checkFlag;
	public int beforeColCount;
}
