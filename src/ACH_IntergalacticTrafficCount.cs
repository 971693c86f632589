/*
 * Subclasses AchievementDeterminator and declares nothing beyond what it inherits.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class ACH_IntergalacticTrafficCount : AchievementDeterminator
{
}
