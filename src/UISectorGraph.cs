/*
 * Holds the parts of a sector graph in the UI: a fan prefab and an array of fans, per-level
 * groups, float ranges, colors and sprites, a hover tip and two text fields, plus one FanData
 * record per fan. The only logic here keeps fanCount equal to the length of fanDatas. It does so
 * once when the component is initialized and again each time it opens. Because it implements the
 * pointer enter, exit and down interfaces, Unity's event system sends pointer events over this
 * object to it.
 */
using System;
using System.Runtime.ConstrainedExecution;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Runtime.CompilerServices;

public class UISectorGraph : ManualBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    public struct FanData
    {
        public int index;
        public string name;
        public int level;
        public int parent;
        public double value;
        public double fill;
        public double offset;
        public double cursor;
    }

    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public UISectorFan fanPrefab;
    [SerializeField]
    public RectTransform hoverTipTrans;
    [SerializeField]
    public Image hoverTipImage;
    [SerializeField]
    public Text hoverTipText;
    [SerializeField]
    public UISectorGraph shareHoverGraph;

    public RectTransform[] levelGroups;

    public float[] levelRanges;

    public Color[] colors;

    public Sprite[] levelSprites;

    public Text mainText;

    public Text subText;

    /// <summary>
    /// Not serialized, so it is empty when the scene loads and must be assigned before _OnInit or
    /// _OnOpen runs. Both read its Length, which throws on null.
    /// </summary>
    [NonSerialized]
    public UISectorGraph.FanData[] fanDatas;

    [NonSerialized]
    public UISectorFan[] fans;

    [NonSerialized]
    public int fanCount;

    [NonSerialized]
    public double totalFillProp;

    public int coreFanIndex;

    public int grayFanIndex;

    public int hoveredFanIndex;

    public float hoverMultiplier;

    public double[] tmp_sum;

    public bool isPointerIn;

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
        this.fanCount = this.fanDatas.Length;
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
        // Counted again on each open, so an array assigned or swapped after init is picked up.
        int num = this.fanDatas.Length;
        this.fanCount = num;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerExit(PointerEventData eventData)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
