/*
 * Records which milestones are unlocked, keyed by id, each with the tick when it was first
 * unlocked, and raises onUnlockMilestone on each new unlock. Init has to run before anything that
 * clears or imports, because those methods use the dictionary without a null check. Query methods
 * return false or null when the dictionary is missing. Import and Export read and write the same
 * binary layout, and Import replaces the current state without raising the event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class MilestoneSystem
{
	public GameData gameData;

	/// <summary>
	/// A milestone counts as unlocked exactly when its id is a key here.
	/// </summary>
	public Dictionary<int, MilestoneData> milestoneDatas;

	private Action<int> _onUnlockMilestone;

	public event Action<int> onUnlockMilestone
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			this._onUnlockMilestone = (Action<int>)Delegate.Combine(this._onUnlockMilestone, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			this._onUnlockMilestone = (Action<int>)Delegate.Remove(this._onUnlockMilestone, value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyUnlockMilestone(int id)
	{
		if (this._onUnlockMilestone != null)
		{
			this._onUnlockMilestone(id);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.milestoneDatas = new Dictionary<int, MilestoneData>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		if (this.milestoneDatas != null)
		{
			this.milestoneDatas.Clear();
			this.milestoneDatas = null;
		}
		this._onUnlockMilestone = null;
		this.gameData = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnlockMilestone(int id, long unlockTick)
	{
		// A repeat unlock returns here, so the first unlockTick is kept and the event fires only
		// once per id.
		if (this.MilestoneUnlocked(id))
		{
			return;
		}
		MilestoneData data = new MilestoneData();
		data.id = id;
		data.unlockTick = unlockTick;
		// The milestone is stored before the event fires, so handlers that call
		// MilestoneUnlocked(id) already see true.
		this.milestoneDatas[id] = data;
		this.NotifyUnlockMilestone(id);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool MilestoneUnlocked(int id)
	{
		// Returns false before Init and after Free instead of throwing.
		return this.milestoneDatas != null && this.milestoneDatas.ContainsKey(id);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MilestoneData GetMilestone(int id)
	{
		MilestoneData data;
		if (this.milestoneDatas != null && this.milestoneDatas.TryGetValue(id, out data))
		{
			return data;
		}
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
		// Throws if Init has not run or Free has already run, because the dictionary is then null.
		this.milestoneDatas.Clear();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void Import(BinaryReader r)
	{
		this.milestoneDatas.Clear();
		// Layout: an int32 count, then an int32 id and an int64 tick for each entry; for a count
		// of 2 that is 4 + 2 × 12 = 28 bytes.
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			MilestoneData data = new MilestoneData();
			data.id = r.ReadInt32();
			data.unlockTick = r.ReadInt64();
			// A duplicate id in the stream replaces the earlier entry, so the dictionary can end
			// up with fewer entries than the count that was read.
			this.milestoneDatas[data.id] = data;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void Export(BinaryWriter w)
	{
		// Entries are written in the dictionary's enumeration order, and Import reads them back in
		// the same layout.
		w.Write(this.milestoneDatas.Count);
		foreach (MilestoneData data in this.milestoneDatas.Values)
		{
			w.Write(data.id);
			w.Write(data.unlockTick);
		}
	}
}
