/*
 * Subclasses AchievementDeterminator with a jagged array of ArtStarInfo pairs, cursor and capacity
 * arrays, and an Add/Remove enum.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class ACH_BroadcastStar : AchievementDeterminator
{
	public ArtStarInfo[][] artStars;

	public int[] eCursor;

	public int[] eCapacity;

	public enum EAlterType
	{
		Add,
		Remove
	}

	public struct ArtStarInfo
	{
		public int factoryId;
		public int generatorId;
	}
}
