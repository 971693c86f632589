using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class MilestoneSystem
{
	public GameData gameData;

	public Dictionary<int, MilestoneData> milestoneDatas;

	private Action<int> _onUnlockMilestone;

	public event Action<int> onUnlockMilestone
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{ }
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{ }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyUnlockMilestone(int id)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnlockMilestone(int id, long unlockTick)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool MilestoneUnlocked(int id)
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MilestoneData GetMilestone(int id)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetMilestoneJournalString(int id)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetForNewGame()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void Import(BinaryReader r)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void Export(BinaryWriter w)
	{
	}
}
