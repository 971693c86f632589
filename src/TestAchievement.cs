/*
 * Holds Inspector-editable switches for achievement testing and an array of per-achievement
 * display rows. Start, OnDestroy and Update contain no statements, so this class never reads or
 * writes the switches or the rows.
 */
using System;
using UnityEngine;
using Steamworks;
using WeGame;

public class TestAchievement : MonoBehaviour
{
    public static TestAchievement instance;
    [Header("无视作弊")]
    public bool ignoreGameAbnormal;
    [Header("无视玩家不一致")]
    public bool ignoreNotSelfGame;
    [Header("解锁所有成就")]
    public bool unlockAll;
    [Header("重置所有成就")]
    public bool resetAll;
    [Header("重置所有平台成就")]
    public bool resetAllOnlyPlatform;
    [Header("启用成就")]
    public bool enableAchievement;
    public string achEnableStr;
    public AchievementStateDisplay[] states;

    public void Start() {
    }

    public void OnDestroy() {
    }

    public void Update()
    {

    }

    /// <summary>
    /// Serializable lets Unity show each element of states as an editable row: its id, progress
    /// against target, unlock state and tick, and per-row resetNow and unlockNow flags.
    /// </summary>
    [Serializable]
    public struct AchievementStateDisplay {
        public string name;
        public string desc;
        public int id;
        public long progressValue;
        public long targetValue;
        public bool unlocked;
        public long unlockTick;
        public bool resetNow;
        public bool unlockNow;
    }
}
