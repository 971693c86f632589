/*
 * Holds one goal record as plain public fields: tooltip text, level, queue priority, parent and
 * child goal ids, display values, and a determinator name with several long parameter lists.
 */
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class GoalProto : Proto
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public GoalProto()
	{
	}

	public string TooltipText;

	public EGoalLevel Level;

	public int QueueJumpPriority;

	public int ParentId;

	public int NeedCombatMode;

	public double[] DisplayParams;

	public string DeterminatorName;

	public long[] DeterminatorParams;

	public long[] IgnoreParamsLevel1;

	public long[] IgnoreParamsLevel2;

	public long[] PatchIgnoreParams;

	public long[] PatchCompleteParams;

	public long[] OnLoadIgnoreParams;

	public long[] EnterQueueIgnoreParams;

	/// <summary>
	/// Child goals are stored as int ids, as the parent is, not as object references.
	/// </summary>
	public int[] Childs;
}
