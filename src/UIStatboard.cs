/*
 * Lists the active stat plans of the charts as entries in a scrolling column. The dashboard hands
 * it charts and the plan pool before opening it, and opening and every update rebuild the list
 * through RefreshStatPlans. Selecting an entry stores its position and plan id, which
 * currentStatPlanRef finds again by scanning the entries. The graph methods reach the parent
 * UIDashboard to redo its tiles or to open it.
 */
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

    /// <summary>
    /// Height of one entry in pixels (24); contentHeight is the entry count times this.
    /// </summary>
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
        RefreshStatPlans();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        RefreshStatPlans();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineEntryVisible()
    {
    }

    // The place of the selected entry among the entries.
    public int selectTabIndex;

    // The entry of the selected stat plan; null when none is selected.
    public UIStatPlanEntry currentStatPlanRef
    {
        get
        {
            // Returns the first entry whose plan id matches; entries without a plan are passed
            // over.
            foreach (UIStatPlanEntry entry in this.objectEntryPool)
            {
                if (entry != null && entry.statPlan != null && entry.statPlan.id == this.selectedStatPlanId)
                {
                    return entry;
                }
            }
            return null;
        }
    }

    // Each live plan of the charts gets an entry, in the order of their ids; entries left over are hidden.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshStatPlans()
    {
        int n = 0;
        StatPlan[] pool = (this.charts != null) ? this.charts.statPlans.pool : new StatPlan[0];
        // Index 0 of the pool is never listed; a null charts gives an empty array, so every entry
        // is hidden below.
        for (int i = 1; i < pool.Length; i++)
        {
            if (pool[i] == null || !pool[i].active)
            {
                continue;
            }
            if (n == this.objectEntryPool.Count)
            {
                UIStatPlanEntry entry = Object.Instantiate<UIStatPlanEntry>(this.objectEntryPrefab, this.scrollContentRect);
                entry.masterWindow = this;
                entry._Create();
                entry._Init(null);
            }
            UIStatPlanEntry planEntry = this.objectEntryPool[n++];
            // An entry is rebound only when its plan changes, so a name typed into its input is
            // not reset every frame.
            if (planEntry.statPlan != pool[i])
            {
                planEntry.generation = VDevice.generation;
                planEntry.statPlan = pool[i];
                planEntry.nameInput.text = pool[i].name;
            }
            planEntry.inUse = true;
            planEntry.gameObject.SetActive(true);
        }
        // Entries past the last one used are disposed and hidden but kept for reuse.
        for (int j = n; j < this.objectEntryPool.Count; j++)
        {
            this.objectEntryPool[j].Dispose();
            this.objectEntryPool[j].gameObject.SetActive(false);
        }
        // For example, 5 listed plans give 120 pixels of content.
        this.contentHeight = n * kEntryHeight;
        this.emptyTip.gameObject.SetActive(n == 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetStatPlanActive(UIStatPlanEntry entry)
    {
        this.selectTabIndex = entry.position;
        // An entry with no plan stores id 0.
        this.selectedStatPlanId = (entry.statPlan != null) ? entry.statPlan.id : 0;
    }

    // The dashboard shows the chart made on its page.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreateStatGraph(ChartData chartData)
    {
        // Searches this object and its parents, so it finds nothing unless the board sits under a
        // UIDashboard.
        UIDashboard dashboard = this.GetComponentInParent<UIDashboard>();
        if (dashboard != null && chartData != null)
        {
            // The chart data itself is not passed on; the dashboard rebuilds its tiles from its
            // current page.
            dashboard.DetermineCharts();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OpenGraphOverview()
    {
        UIDashboard dashboard = this.GetComponentInParent<UIDashboard>();
        // Only a closed dashboard is opened, so an open one is not opened a second time.
        if (dashboard != null && !dashboard.active)
        {
            dashboard._Open();
        }
    }
}
