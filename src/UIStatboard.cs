using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class UIStatboard : ManualBehaviour
{
    [Header("FocusColor")]
    [SerializeField]
    public Color focusColor;

    [SerializeField]
    public Color clearColor;

    [SerializeField]
    public RectTransform scrollContentRect;

    [SerializeField]
    public RectTransform scrollViewportRect;

    [SerializeField]
    public Text emptyTip;

    [SerializeField]
    public UIStatPlanEntry objectEntryPrefab;

    [SerializeField]
    public Sprite warningIconSprite;

    public CustomCharts charts;
    public StatPlanPool statPlanPool;

    public List<UIStatPlanEntry> objectEntryPool;
    public int viewportBeginPrev;

    public int selectedStatPlanId;

    public int contentHeight { get; set; }
    public int viewportBegin { get; set; }
    public int viewportEnd => ((this.charts?.plans?.size ?? 0) - 1) * -24 - this.viewportBegin;

    public const int kEntryHeight = 0x18;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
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
    public override void _OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineEntryVisible()
    {
    }
}
