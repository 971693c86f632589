using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AchievementSystem
{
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

    public bool achDirty;

    public float lastAchChangeTime;

    public Dictionary<int, AchievementState> achievements;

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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyAllAchievementReset()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnlockAchievement(int achieveId, long curTick = 0L)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsLocalAchievementUnlocked(int achieveId)
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public long GetUnlockTick(int achieveId)
    {
        return 0L;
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
        return 0L;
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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public uint GetUserIdHashKey()
    {
        return 0u;
    }
}
