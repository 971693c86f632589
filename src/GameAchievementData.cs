/*
 * Holds runtime data objects keyed by integer id, alongside a reflection Assembly reference.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;


public class GameAchievementData
{
	public Dictionary<int, AchievementRuntimeData> runtimeDatas;

	public Assembly runtimeAsm;
}
