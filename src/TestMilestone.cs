/*
 * Holds a reset-all flag and an array of milestone display entries. System is imported for the
 * Serializable attribute on the nested class.
 */
using System;
using UnityEngine;

public class TestMilestone : MonoBehaviour
{
    public bool resetAll;

    public MilestoneDisplayData[] datas;

    /// <summary>
    /// Serializable lets Unity show and save each entry of datas in the Inspector, including its
    /// long parameters array.
    /// </summary>
    [Serializable]
    public class MilestoneDisplayData
    {
        public string name;
        public string desc;
        public int protoId;
        public long unlockTick;
        public int patternId;
        public long[] parameters;
        public bool resetNow;
        public bool unlockNow;
        public bool logOnConsole;
    }
}
