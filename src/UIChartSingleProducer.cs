/*
 * Shows the two totals of one item from a SingleProducerStatPlan. _OnCreate builds a default plan
 * and its data view. Each update adopts the base chart's basePlan when it holds a different
 * SingleProducerStatPlan and rebuilds dataView to match. Refresh then writes the totals and
 * toggles the warning group.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

using Random = UnityEngine.Random;

public class UIChartSingleProducer : UIChart
{
    [SerializeField]
    public GameObject commonGroup;
    [SerializeField]
    public Image recipeIcon;
    [SerializeField]
    public Image gradientBg;
    [SerializeField]
    public UIChartProducerItemEntry itemEntryPrefab;
    [SerializeField]
    // RecipeElementGroup
    public RectTransform recipeGroupRT;
    [SerializeField]
    public Color normalColor;
    [SerializeField]
    public Color lackColor;

    [SerializeField]
    public GameObject progressBarBg;
    [SerializeField]
    public Image progressBar;

    [SerializeField]
    public GameObject extraProgressBarBg;
    [SerializeField]
    public Image extraProgressBar;

    [SerializeField]
    public Text powerText;
    [SerializeField]
    public Image powerIcon;
    [SerializeField]
    public Color powerNormalColor;
    [SerializeField]
    public Color powerLowColor;
    [SerializeField]
    public Color powerNormalIconColor;
    [SerializeField]
    public Color powerLowIconColor;
    [SerializeField]
    public Color powerOffColor;
    [SerializeField]
    public Color stateNormalColor;
    [SerializeField]
    public Color stateLowColor;
    [SerializeField]
    public Color stateOffColor;
    [SerializeField]
    public Text buffMode;
    [SerializeField]
    public Text buffValue;
    [SerializeField]
    public Text cycleSpeed;
    [SerializeField]
    public Text stateText;

    [Header("Warning Group")]
    [SerializeField]
    public GameObject warningGroup;
    [SerializeField]
    public Image invalidIcon;
    [SerializeField]
    public Text warnningText;

    public SingleProducerStatPlan statPlan;
    public List<UIChartProducerItemEntry> itemEntries;

    /// <summary>
    /// This builder is reused by every Refresh and cleared first, so the totals text needs no new
    /// builder per update.
    /// </summary>
    public StringBuilder sbw = new();

    public const float kItemEntrySpacing = 32f;

    #region Steering States
    public override bool couldTrack => false;
    public override bool isTracking => false;
    #endregion  // Steering States

    #region MonoBehaviour Implementation
    #endregion  // MonoBehaviour Implementation

    #region UIChart Implementation
    public override void _OnCreate()
    {
        statPlan = new();
        statPlan.showTargetProduct = true;
        statPlan.All(false);
        statPlan.period = 2.0f;
        statPlan.extraObjectId = 0;

        dataView = statPlan.GetDataView();
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
    }

    public override void _OnRegEvent()
    {

    }

    public override void _OnUnregEvent()
    {

    }

    public override void _OnOpen()
    {
        
    }

    public override void _OnClose()
    {

    }

    // Update refresh
    public override void _OnUpdate()
    {
        // The as cast gives null when basePlan is absent or is another plan type; the current plan
        // is then kept.
        SingleProducerStatPlan plan = basePlan as SingleProducerStatPlan;
        if (plan != null && plan != statPlan)
        {
            statPlan = plan;
            // The old dataView came from the previous plan, so it is fetched again to follow the
            // adopted one.
            dataView = statPlan.GetDataView();
        }
        Refresh();
    }

    // The item made and used on the plan's planet so far.
    public override void Refresh()
    {
        sbw.Clear();
        // Writes GetTotal(0), then " / ", then GetTotal(1), so totals of 120 and 45 read "120 /
        // 45".
        sbw.Append(statPlan.GetTotal(0)).Append(" / ").Append(statPlan.GetTotal(1));
        cycleSpeed.text = sbw.ToString();
        // The warning group is shown whenever the plan's itemId is zero or negative.
        warningGroup.SetActive(statPlan.itemId <= 0);
    }

    public override void SetOtherGroupPopupMenuButtons(UIPopupMenu popupMenu)
    {
    }

    public override void TrackingTarget(int obj)
    {
    }

    public override void SetTipFormatString()
    {
        // style1 1 picks the per-minute format and 2 the per-second one. Any other value leaves
        // tipFormatString as it was.
        switch(this.tipFormatSetting.style1)
        {
            case 1:
                tipFormatString = formatPerMinute;
                break;
            case 2:
                tipFormatString = formatPerSecond;
                break;
        }
    }

    public void OnTabOpen()
    {
    }

    #endregion  // UIChart Implementation
}
