/*
 * Groups Inspector settings and timing results for two nearby-search tests, vein groups and
 * arrayed buildings, under Header captions. The Debug alias picks UnityEngine.Debug, which would
 * otherwise clash with System.Diagnostics.Debug.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
using IntelliAssist;

public class TestIntelliAssist : MonoBehaviour
{
    public double testTotalTime;

    public Color guiTextColor = Color.white;

    [Header("Vein Groups Nearby")]
    public bool testVeinGroupsNearby;
    public float veinRange0;
    public float veinRange1;
    public int veinTypeMask;
    public bool veinAllowBury;
    public double veinTestTime;

    [Header("Arrayed Buildings Nearby")]
    public bool testArrayedBuildingsNearby;
    public float buildingRange;
    public int buildingMaxGridGap;
    public int buildingMaxResultCount;
    public bool buildingAllowUpgrages;
    public bool buildingParamMatching;
    public double buildingTestTime;

    /// <summary>
    /// The list is created when the component is constructed, so it starts empty rather than null.
    /// </summary>
    public List<Suggestion> suggestions = new List<Suggestion>();

    /// <summary>
    /// Both HighStopwatch fields stay at their default, because nothing in this class assigns them.
    /// </summary>
    public HighStopwatch hs0;
    public HighStopwatch hs1;
}
