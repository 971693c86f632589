/*
 * Draws the time ruler of the deep profiler bar graph. It uses a RawImage with a material and a
 * separate material instance, and it builds text time markers from a prefab along with vertical
 * timeline images. It keeps the time scale, start time and bar section height it last drew with.
 * UpdateTimeMarkers, RefreshTimeLineHeight, DisableTimeMarkers and DestroyTimeMarkers act on the
 * marker and line lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIDeepProfilerTimelineRuler : ManualBehaviour
{
    public UIDeepProfilerBarGraph graph;

    public RawImage rulerImage;

    public RectTransform rulerTrans;

    public RectTransform barSectionTrans;

    public Image timeLineImage;

    public Text timeMarkerPrefab;

    public Material material;

    /// <summary>
    /// NonSerialized, so Unity neither saves nor creates this list; it stays null until code
    /// assigns it. The same holds for timeLines.
    /// </summary>
    [NonSerialized]
    public List<Text> timeMarkers;

    [NonSerialized]
    public List<Image> timeLines;

    /// <summary>
    /// Kept apart from the shared material field, so it can hold a per-ruler instance.
    /// </summary>
    public Material matInst;

    /// <summary>
    /// Records the scale, start and height of the last update, letting a later update compare
    /// against them.
    /// </summary>
    public double _updated_time_scale;

    public double _updated_time_start;

    public int _updated_bar_section_height;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateTimeMarkers()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshTimeLineHeight()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableTimeMarkers()
    {
    }

    public RectTransform rectTrans
    {
        // The as cast yields null instead of throwing when the transform is not a RectTransform.
        get { return transform as RectTransform; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DestroyTimeMarkers()
    {
    }
}
