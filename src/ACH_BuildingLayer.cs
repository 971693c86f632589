/*
 * Subclasses AchievementDeterminator and adds one integer field, buildingLayer.
 */
using System.Runtime.CompilerServices;


public class ACH_BuildingLayer : AchievementDeterminator
{
	public int buildingLayer;
}
