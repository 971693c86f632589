using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class UIDashboard : ManualBehaviour
{
    // --------- Inspector ---------
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public RectTransform chartContentRt = null;
    [SerializeField] public RectTransform tipsParent = null;
    [SerializeField] public RawImage gridRawImage = null;
    [SerializeField] public UIStatboard statboard = null;
    [SerializeField] public RectTransform statboardTestRt = null;
    [SerializeField] public UIButton sidebarBtn = null;
    [SerializeField] public RectTransform sidebarBtnArrayRt = null;
    [SerializeField] public UIPopupMenu menuPrefab = null;
    [SerializeField] public Sprite selectedMenuBtnIcon = null;
    [SerializeField] public Color focusColor = Color.white;
    [SerializeField] public Text emptyTip = null;
    [NonSerialized]
    public UIPopupMenu rootPopupMenu;
    public RectTransform openedRootMenuObj;
    public GameData gameData;
    public GameStatData statData;
    public CustomCharts charts;
    public bool showSidebar;
    public float sidebarSlideState;
    public const float kSidebarSpeed = 15f;

    public List<UIChart> chartPool;
    public UIChart mouseNearestChart, focusChart;
    public float chart_drag_sens;
    public bool input_lock;

    public Vector2 mouseInContentPos;

    public const int perGridPixel = 14;
    public const float texture_side_len = 116;

    public int maxGridCountX;
    public int maxGridCountY;

    public bool mouseInChart;
    public bool mouseInDashboard;
    public bool mouseOpInDashboard;
    public bool anyChartDragging;
    public Vector3 beginDragMousePos;
    public Vector2 beginViewOffset;
    public float dragSens;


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
    public void CollectStates()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshGrid()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateCharts()
    {


    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineCharts()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetChartPool()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PutChartIntoPool(UIChart chart)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineChartsSibling(int chartDataCount)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetViewPage(int viewPageIndex)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBlankEnter()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBlankExit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationFocus(bool focus)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateDrag()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSidebarBtnClick(int obj)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetSidebarOnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseChartPopupMenu()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void HighlightChart(ChartData chartData)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void HighlightCharts(int statPlanId)
    {
    }
}
