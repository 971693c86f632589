/*
 * Sorts unit ids and positions into twenty distance bands in flat arrays, with each band owning a
 * fixed 4096-slot region. Init builds the band thresholds and two sets of buffers: one set is live
 * while the other is filled. GameTick swaps the two sets, so readers always see a whole tick's
 * result. ResetCursors sets each band's write start, and CalculateSqrDistanceLevel maps a squared
 * distance to a band.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct IDPOS
{
    public int id;
    public Vector3 pos;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IDPOS(int _id, Vector3 _pos)
    {
        this.id = _id;
        this.pos = _pos;
    }
}
public class DFSDynamicHashSystem
{
    /// <summary>
    /// Per-band write cursors, where index i is the next free slot of band i; ResetCursors never
    /// sets index 0.
    /// </summary>
    public int[] dataCursors;
    public IDPOS[] hashDatas;
    public int[] tmp_cursors;
    public IDPOS[] tmp_datas;
    public HashSet<int> old_ids;
    public int levelCount;
    public double[] levelOffsets;
    public SpaceSector sector;
    public PlanetFactory factory;
    public PlanetData planetData;
    public int perLevelLength { [MethodImpl(MethodImplOptions.NoInlining)] get => 4096; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(PlanetData planet)
    {
        levelCount = 20;
        levelOffsets = new double[levelCount + 1];
        levelOffsets[0] = 1e60;
        for (var i = 1; i <= levelCount; ++i)
        {
            // The raw bound shrinks as i grows: for i=1 it is 40960 / 50^2.5 ≈ 2.317, and for i=2
            // it is 40960 / 60^2.5 ≈ 1.469.
            levelOffsets[i] = 40960.0 / Math.Pow(i * 10.0 + 40.0, 2.5);
        }
        // Indices 1 to levelCount become reciprocals, so they now grow with i (≈0.432 for i=1,
        // ≈0.681 for i=2).
        for (var i = 1; i <= levelCount; ++i)
        {
            if (levelOffsets[i] > 0)
            {
                levelOffsets[i] = 1.0 / levelOffsets[i];
            }
        }
        this.planetData = planet;
        factory = planet.factory;
        hashDatas = new IDPOS[perLevelLength * levelCount];
        dataCursors = new int[levelCount + 1];
        tmp_cursors = new int[levelCount + 1];
        tmp_datas = new IDPOS[perLevelLength * levelCount];
        old_ids = new HashSet<int>();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        dataCursors = null;
        hashDatas = null;
        tmp_cursors = null;
        tmp_datas = null;
        old_ids = null;
        planetData = null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDataCapacity()
    {
        var newLength = perLevelLength * levelCount;

        Array.Resize(ref hashDatas, newLength);
        Array.Resize(ref tmp_datas, newLength);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetCursors(int[] cursors, int perLevelLength)
    {
        for (var i = 1; i <= levelCount; ++i)
        {
            // Band i starts at (i-1)*4096, so band 3 starts at 8192; each band's region holds at
            // most perLevelLength entries before reaching the next band.
            cursors[i] = (i - 1) * perLevelLength;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double GetLevelMinOffset(int level)
    {
        // A band's lower bound is the next band's threshold widened by LevelOverlap, while the
        // innermost band uses a fixed zone value instead.
        return level == levelCount ? DFSGizmo.StripHashMinZone : (levelOffsets[level + 1] * (1.0 + DFSGizmo.LevelOverlap));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double GetLevelMaxOffset(int level)
    {
        return level == 0 ? DFSGizmo.StripHashMaxZone : (levelOffsets[level] * (1.0 - DFSGizmo.LevelOverlap));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GameTick()
    {
        // Swaps live and scratch buffers by reference without copying, so the previous live data
        // becomes the scratch set.
        var tmp = dataCursors;
        dataCursors = tmp_cursors;
        tmp_cursors = tmp;

        var tmp2 = hashDatas;
        hashDatas = tmp_datas;
        tmp_datas = tmp2;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int CalculateSqrDistanceLevel(double sqrDistance)
    {
        // Scans from the highest band down and returns the first band whose lower bound the
        // distance exceeds; anything not above band 1's bound falls to band 0.
        for (var i = levelCount - 1; i > 0; --i)
        {
            if (sqrDistance > GetLevelMinOffset(i))
            {
                return i;
            }
        }
        return 0;
    }
}
