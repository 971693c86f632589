using System.Runtime.CompilerServices;
using UnityEngine;


public class ACH_FractionatorSpeed : AchievementDeterminator
{
	public AchievementRuntimeData_Fractinator runtimeData;
}
