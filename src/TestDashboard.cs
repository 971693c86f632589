/*
 * Provides Inspector controls for statistic plans and dashboard charts. These cover the plan type
 * and filters, add and remove requests by id, the selected plan, the page index, a grid position,
 * a chart preset usage and index, and a render toggle, plus GameData and CustomCharts references.
 * Start, Update and OnGUI carry out none of these requests.
 */
using UnityEngine;

public class TestDashboard : MonoBehaviour
{
    [Header("统计项相关")]
    public EStatPlanType planType = EStatPlanType.EItemStack;
    public int[] filters;
    public bool addStatPlan;
    public int removeStatPlanId;
    public bool removeStatPlan;

    [Header("Dashboard相关")]
    public int selectStatPlanId;
    public int viewPageIndex;
    public Vector2Int addPos;
    public ChartPresets.EUsage addPresetUsage;
    public int addPresetIndex;
    public bool addChart;
    public int removeChartIndex;
    public bool removeChart;

    [Header("渲染相关")]
    public bool showStatPlans;
    public GameData gameData;
    public CustomCharts charts;

    public void Start()
    {

    }

    public void Update()
    {
    }

    public void OnGUI()
    {
    }
}
