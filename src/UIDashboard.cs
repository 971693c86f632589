/*
 * Lays out the charts of the current dashboard page as tiles in a content rect. Opening binds the
 * game's statistics charts to this board and its statboard, then runs DetermineCharts, which also
 * runs on every update. Tiles whose chart data left the page go back to the pool, and each active
 * plan on the page gets a pooled or newly loaded tile placed on a 14-pixel grid. Tiles are hidden
 * and reused, not destroyed, and closing returns them all.
 */
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using ProjectManagement.UI;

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

    /// <summary>
    /// Pixels per grid cell; chart positions and sizes are stored in cells and multiplied by this.
    /// </summary>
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
        chartPool = new List<UIChart>();
        statboard._Create();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
        ResetChartPool();
        statboard._Destroy();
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
        // charts must be set before the statboard opens and before DetermineCharts runs, since
        // both read it.
        gameData = GameMain.data;
        statData = gameData.statistics;
        charts = statData.charts;
        // Marks the view as shown; _OnClose clears it again.
        charts.currentView.active = true;
        statboard.charts = charts;
        statboard.statPlanPool = charts.statPlans;
        statboard._Open();
        DetermineCharts();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
        // charts is still null if the board closes without having been opened.
        if (charts != null)
            charts.currentView.active = false;
        statboard._Close();
        // Tiles go back to the pool after the statboard closes; they stay in chartPool for the
        // next open.
        ResetChartPool();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        // Runs every frame; tiles already bound to their chart data are skipped, so only new or
        // changed entries do any work.
        DetermineCharts();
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
        // The page index is not range-checked here; a null page is treated as a page with no
        // charts.
        DashboardPage page = charts.dashboardLayout.pages[charts.currentView.pageIndex];
        List<ChartData> chartDatas = page != null ? page.chartDatas : new List<ChartData>();
        // A tile whose chart data left the page, or whose plan was removed, goes back to the pool.
        foreach (UIChart chart in chartPool)
        {
            // Idle tiles, with null chartData, are left alone; PutChartIntoPool does not change
            // the list, so the foreach stays valid.
            if (chart.chartData != null && (!chartDatas.Contains(chart.chartData) || chart.basePlan == null))
                PutChartIntoPool(chart);
        }
        foreach (ChartData chartData in chartDatas)
        {
            StatPlan plan = charts.statPlans.pool[chartData.statPlanId];
            // Missing or inactive plans get no tile, and a chart data already shown keeps its tile
            // without being reopened.
            if (plan == null || !plan.active || chartPool.Exists(c => c.chartData == chartData))
                continue;
            string path = OFAbstractions.Dashboard_SubUIPrefabPath((int)plan.type);
            // An idle tile is reused only if its name equals the last path segment, e.g. path
            // a/b/c needs name c; with no slash LastIndexOf gives -1 and the whole path is
            // compared.
            UIChart chart = chartPool.Find(c => c.chartData == null && c.name == path.Substring(path.LastIndexOf('/') + 1));
            if (chart == null)
            {
                UIChart prefab = Resources.Load<UIChart>(path);
                // A plan type with no loadable prefab gets no tile, and the load is tried again on
                // the next update.
                if (prefab == null)
                    continue;
                chart = Instantiate<UIChart>(prefab, chartContentRt);
                // Naming the clone after the prefab drops Unity's (Clone) suffix, so the lookup
                // above can match the tile once it is idle again.
                chart.name = prefab.name;
                chart.dashboard = this;
                chart._Create();
                chartPool.Add(chart);
            }
            chart.chartData = chartData;
            // The tile takes its cells of the grid (a prefab without a rect transform keeps its place).
            RectTransform chartRt = chart.transform as RectTransform;
            if (chartRt != null)
            {
                // Y is negated so rows grow downward; pos (3, 2) becomes (42, -28), and size (10,
                // 6) becomes 140 by 84 pixels.
                chartRt.anchoredPosition = new Vector2(chartData.pos.x * perGridPixel, -chartData.pos.y * perGridPixel);
                chartRt.sizeDelta = new Vector2(chartData.size.x * perGridPixel, chartData.size.y * perGridPixel);
            }
            chart.gameObject.SetActive(true);
            // _Open runs once per binding, since a bound tile is skipped on later updates until it
            // is pooled.
            chart._Open();
        }
        // With no charts the count is 0, so the sibling pass never reads the null page.
        DetermineChartsSibling(chartDatas.Count);
        emptyTip.gameObject.SetActive(chartDatas.Count == 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetChartPool()
    {
        // Null until _OnCreate has made the pool.
        if (chartPool == null)
            return;
        foreach (UIChart chart in chartPool)
        {
            if (chart.chartData != null)
                PutChartIntoPool(chart);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PutChartIntoPool(UIChart chart)
    {
        // The tile is closed before its data is cleared, and it stays in chartPool for reuse.
        chart._Close();
        chart.chartData = null;
        chart.gameObject.SetActive(false);
        // Clearing these keeps hover and focus from pointing at a hidden tile.
        if (mouseNearestChart == chart)
            mouseNearestChart = null;
        if (focusChart == chart)
            focusChart = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineChartsSibling(int chartDataCount)
    {
        // The tiles are in the order of their chart datas on the page.
        DashboardPage page = charts.dashboardLayout.pages[charts.currentView.pageIndex];
        for (int i = 0; i < chartDataCount; i++)
        {
            // A data entry with no bound tile, such as one whose prefab failed to load, leaves the
            // order of the others unchanged.
            UIChart chart = chartPool.Find(c => c.chartData == page.chartDatas[i]);
            if (chart != null)
                chart.transform.SetSiblingIndex(i);
        }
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
