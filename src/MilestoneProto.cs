/*
 * Holds one milestone: icon path and sprite, a Vector2 position, description and condition texts,
 * a journal pattern id and a determinator with long parameters.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class MilestoneProto : Proto
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public MilestoneProto()
	{
	}

	public string IconPath;

	public Vector2 Position;

	public string DefaultDesc;

	public string ConditionString;

	/// <summary>
	/// Refers to a journal pattern by int id rather than by object reference.
	/// </summary>
	public int JournalPatternId;

	public string DeterminatorName;

	public long[] DeterminatorParams;

	private string defaultDescCache;

	private string conditionStringCache;

	public Sprite _iconSprite;
}
