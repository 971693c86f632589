/*
 * Keeps a per-id table of achievement states, marks entries unlocked with their target value as
 * progress, and reports each change through a callback and a dirty flag. Init must run first,
 * because UnlockAchievement, Export and Import use the dictionary it creates directly. Free drops
 * the table and the change callback and clears the loaded flag. The query methods check for a
 * missing table and report false or zero. Export and Import write and read the whole table as a
 * count followed by one fixed-layout record per achievement.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AchievementSystem
{
    /// <summary>
    /// NoError is 0, the default of a fresh field, so an instance reports no load error until one
    /// is assigned; ExceptionError is pinned at 99, apart from the sequential codes.
    /// </summary>
    public enum EAchievementLoadError
    {
        NoError,

        DecryptError,

        DecompressError,

        SignCheckError,

        AccountInfoError,

        NoSaveFile,

        ExceptionError = 99
    }

    public enum EAchievementSaveError
    {
        NoError,

        NotLoaded,

        ExceptionError = 99
    }

    private AchievementSystem.EAchievementLoadError _loadError;

    private AchievementSystem.EAchievementSaveError _saveError;

    private bool _loaded;

    public float lastSyncTime;

    /// <summary>
    /// Raised by NotifyAchievementChange each time an achievement is reported changed.
    /// </summary>
    public bool achDirty;

    public float lastAchChangeTime;

    public Dictionary<int, AchievementState> achievements;

    /// <summary>
    /// Invoked with the changed achievement id after achDirty is set; Free clears it, so listeners
    /// must subscribe again after a later Init.
    /// </summary>
    public Action<int> onAchievementChange;

    public Action onAllAchievementReset;

    public AchievementSystem.EAchievementLoadError loadError
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._loadError; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { this._loadError = value; }
    }

    public AchievementSystem.EAchievementSaveError saveError
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._saveError; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { this._saveError = value; }
    }

    public bool loaded
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._loaded; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { this._loaded = value; }
    }

    public bool syncPlatformActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyAchievementChange(int achieveId)
    {
        // The flag is raised before the callback runs, so a handler that reads achDirty already
        // sees it set.
        this.achDirty = true;
        if (this.onAchievementChange != null)
        {
            this.onAchievementChange(achieveId);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyAllAchievementReset()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnlockAchievement(int achieveId, long curTick = 0L)
    {
        // Unlocking happens once per id: an id that is already unlocked keeps its first unlockTick
        // and raises no change notification.
        if (this.IsLocalAchievementUnlocked(achieveId))
        {
            return;
        }
        AchievementState state;
        // The TryGetValue result is ignored; the fields below are set either way, and the state is
        // then stored under achieveId, which adds the entry if it was absent.
        this.achievements.TryGetValue(achieveId, out state);
        state.id = achieveId;
        state.targetValue = this.GetAchievementTargetValue(achieveId);
        // An unlock records progress as complete. For example, a target of 500 gives a
        // progressValue of 500, and an id with no proto gets long.MaxValue for both.
        state.progressValue = state.targetValue;
        state.unlocked = true;
        state.unlockTick = curTick;
        this.achievements[achieveId] = state;
        this.NotifyAchievementChange(achieveId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsLocalAchievementUnlocked(int achieveId)
    {
        AchievementState state;
        // A null table (before Init or after Free) or a missing id counts as locked, with no
        // exception.
        return this.achievements != null && this.achievements.TryGetValue(achieveId, out state) && state.unlocked;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public long GetUnlockTick(int achieveId)
    {
        AchievementState state;
        // Returns 0 both for a missing id and for an unlock made with the default curTick, so this
        // value alone cannot tell those cases apart.
        return (this.achievements != null && this.achievements.TryGetValue(achieveId, out state)) ? state.unlockTick : 0L;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetAchievementProgress(int achieveId, long progress, long curTick = 0L)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public long GetLocalAchievementProgressValue(int achieveId)
    {
        return 0L;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public long GetAchievementTargetValue(int achieveId)
    {
        // An achievement with no proto has no value to reach.
        AchievementProto proto = LDB.achievements.Select(achieveId);
        return (proto != null) ? proto.TargetValue : long.MaxValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAchievement(int achieveId)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAllAchievement()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PullAchievementsFromPlatform()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SyncAchievementsToPlatform()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnlockPlatformAchievement(AchievementProto proto)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPlatformAchievementProgress(AchievementProto proto, long progress)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAllPlatformAchievement()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init()
    {
        this.achievements = new Dictionary<int, AchievementState>();
        // Replaces any existing table with an empty one, discarding earlier states, and marks the
        // system loaded.
        this.loaded = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        this.achievements = null;
        this.onAchievementChange = null;
        this.loaded = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void End()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnFixedUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGameBegin()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGameEnd()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyBeforeGameSave()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SaveToFile()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool LoadFromFile()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        // Import reads the layout back as an Int32 count, then for each entry Int32 id, Int64
        // progress, Int64 target, Boolean unlocked and Int64 tick, in that order. With those
        // types, two achievements take 4 + 2 × 29 = 62 bytes.
        w.Write(this.achievements.Count);
        foreach (AchievementState state in this.achievements.Values)
        {
            w.Write(state.id);
            w.Write(state.progressValue);
            w.Write(state.targetValue);
            w.Write(state.unlocked);
            w.Write(state.unlockTick);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        // Import replaces the table rather than merging into it; if the stream repeats an id, the
        // later record wins because entries are stored through the indexer.
        this.achievements.Clear();
        int count = r.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            AchievementState state = default(AchievementState);
            state.id = r.ReadInt32();
            state.progressValue = r.ReadInt64();
            state.targetValue = r.ReadInt64();
            state.unlocked = r.ReadBoolean();
            state.unlockTick = r.ReadInt64();
            this.achievements[state.id] = state;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public uint GetUserIdHashKey()
    {
        return 0u;
    }
}
