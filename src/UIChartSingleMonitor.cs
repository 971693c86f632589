/*
 * Drives a statistics chart for one monitored target. Creation builds a SingleMonitorStatPlan
 * aimed at kMonitorItemId and a productPool keyed by time unit. Opening attaches a render texture
 * and wires the layout button. Each update copies the chosen StatProduct's key, frequency and
 * period into the plan and then refreshes it. The layout menu and click handlers change layoutOp
 * or the chart settings and then call Refresh, which decides which of the plan's three show flags
 * is on. _OnUpdate, Refresh and SetTipFormatString all branch on the shared layoutOp: 0 is
 * from-now, 1 is average and 2 is rolling.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class UIChartSingleMonitor : UIChart
{
    [Header("Cargo Flow Statistics Image")]
    [SerializeField]
    public RawImage cargoFlowImage;
    [SerializeField]
    public Color idleColor;
    [SerializeField]
    public Image filterItemIcon;
    [SerializeField]
    public Text filterItemFlow;
    [SerializeField]
    public Text targetFlow;
    [SerializeField]
    public Text oneElementGroupFlow;
    [SerializeField]
    public Text twoElementGroupFlow;
    [SerializeField]
    public Image passColor;
    [SerializeField]
    public Image failColor;
    [SerializeField]
    public GameObject warningGroup;
    [SerializeField]
    public GameObject commonGroup;
    [SerializeField]
    public GameObject oneElementGroup;
    [SerializeField]
    public GameObject twoElementGroup;
    [SerializeField]
    public Text warnningText;
    [SerializeField]
    public UIEventReceiver layoutBtnEventReceiver;

    /// <summary>
    /// dataView is taken from this plan once, in _OnCreate, so a replacement plan would need
    /// another GetDataView call before dataView shows it.
    /// </summary>
    public SingleMonitorStatPlan statPlan;

    #region Parameters

    public const int kPeriodMaxSecond = 60;

    public const int kMonitorItemId = 2030;

    #endregion  // Parameters

    #region Steering States

    public override bool couldTrack => false;
    public override bool isTracking => false;
    public long updateTimestamp;

    #endregion  // Steering States

    #region Render buffers

    public ComputeBuffer cargoBytesBuffer;

    public ComputeBuffer periodCargoBytesBuffer;

    public int[] cargoBytesArray;

    #endregion // Render buffers

    #region MonoBehaviour Implementation
    #endregion  // MonoBehaviour Implementation

    #region UIChart Implementation
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        statPlan = new();
        // The show flag for the current layout is not set here; _OnUpdate and Refresh set it
        // later.
        statPlan.All(false);
        statPlan.target = kMonitorItemId;

        dataView = statPlan.GetDataView();


        // There is one slot per ETimeUnit below Last. Only Second, Minute, HalfHour and Hour are
        // filled, all with the same key and arguments, so every filled unit reads the same
        // statistic.
        productPool = new StatProduct[(int)ETimeUnit.Last];
        // Low speed by displaying interval
        productPool[(int)ETimeUnit.Second] = new(EStatKey.GameHistoryCargoTravelFPS, 0, 10);
        productPool[(int)ETimeUnit.Minute] = new(EStatKey.GameHistoryCargoTravelFPS, 0, 10);
        productPool[(int)ETimeUnit.HalfHour] = new(EStatKey.GameHistoryCargoTravelFPS, 0, 10);
        productPool[(int)ETimeUnit.Hour] = new(EStatKey.GameHistoryCargoTravelFPS, 0, 10);
    }

    /// <summary>
    /// This is set only when _OnOpen creates a texture, so _OnDestroy hands the helper a texture
    /// made here. It stays null when the image already had a RenderTexture.
    /// </summary>
    private RenderTexture createdTexture;

    public override void _OnDestroy()
    {
        ReleaseCreatedTexture(cargoFlowImage, ref createdTexture);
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
        // A missing image skips texture creation. A RenderTexture already on the image is kept and
        // is not recorded in createdTexture.
        if(cargoFlowImage)
        {
            if(cargoFlowImage.texture as RenderTexture == null)
            {
                // This is a 384 by 256 ARGB32 texture with a 16-bit depth buffer.
                RenderTexture texture = new(384, 256, 16, RenderTextureFormat.ARGB32, 0);
                cargoFlowImage.texture = texture;
                createdTexture = texture;
            }
        }

        // Runs on every open, so each reopen points the layout button's receiver at this
        // GameObject again, passing LogicUtil.ResolveUIChart along.
        layoutBtnEventReceiver.UpdateEventTarget(this.gameObject, LogicUtil.ResolveUIChart);
    }

    public override void _OnClose()
    {

    }

    /// <summary>
    /// Update refresh
    /// </summary>
    public override void _OnUpdate()
    {
        long now = DateTime.Now.Ticks;

        // Only the active layout's show flag is set here; Refresh is what clears the other two. A
        // layoutOp outside 0 to 2 leaves the plan's fields as they were before statPlan.Refresh.
        switch(layoutOp)
        {
            case 0:
                {
                    StatProduct product = productPool[(int)layoutConfig.displayRefreshUnit];
                    statPlan.statFromNow = product.key;
                    statPlan.showStatFromNow = true;
                    statPlan.productFreq = product.freqMillis;
                    statPlan.period = product.period;
                    break;
                }
            case 1:
                {
                    // This case indexes the pool by settings.displayRefreshUnit, while cases 0 and
                    // 2 use layoutConfig.displayRefreshUnit. When the two units differ, the
                    // average layout reads a different slot.
                    StatProduct product = productPool[(int)this.settings.displayRefreshUnit];
                    statPlan.statAveg = product.key;
                    statPlan.showStatAveg = true;
                    statPlan.productFreq = product.freqMillis;
                    statPlan.period = product.period;
                    break;
                }
            case 2:
                {
                    StatProduct product = productPool[(int)layoutConfig.displayRefreshUnit];
                    statPlan.statRolling = product.key;
                    statPlan.showStatRolling = true;
                    statPlan.productFreq = product.freqMillis;
                    statPlan.period = product.period;
                    break;
                }
        }

        // Runs every update, after the fields above, so the plan computes with the values just
        // copied in.
        statPlan.Refresh();
    }

    public override void SetObserveGroupPopupMenuButtons(UIPopupMenu popupMenu)
    {
    }

    public UIPopupMenu CreateObserveGroupMenu(UIPopupMenuButton parentBtn)
    {
        return null;
    }

    public UIPopupMenu CreateLayoutMenu(UIPopupMenuButton parentBtn)
    {
        string captial = arrowBtnCaptionContent.Format("Observation Layout".Translate());
        // The data values 0, 1 and 2 are the layoutOp codes that OnLayoutMenuButtonClick receives.
        // The last two entries carry the base chart's interval and range submenus.
        List<UIPopupMenuButton.ButtonEntryData> entries = new()
        {
            new(){
                content = "Set statistics mode".Translate(),
                data = 0,
                subMenu = null,
            },
            new(){
                content = "Time interval".Translate(),
                data = 1,
                subMenu = CreateSelectIntervalMenu(parentBtn),
            },
            new(){
                content = "Observe range".Translate(),
                data = 2,
                subMenu = CreateObserveRangeMenu(parentBtn)
            }
        };

        GameObject subMenu = Submenu(UIPopupMenu.SubType.MultipleSelection, parentBtn.GetComponent<RectTransform>(), captial, entries);
        UIPopupMenu popupMenu = subMenu.GetComponent<UIPopupMenu>();

        // The entry equal to layoutOp is checked. Every call builds a new menu and subscribes each
        // of its child buttons.
        popupMenu.UpdateChecks(new int[] {layoutOp});
        foreach(UIPopupMenuButton btn in popupMenu.childButtons)
        {
            btn.onMenuButtonClick += OnLayoutMenuButtonClick;
        };

        return popupMenu;
    }

    /// <summary>
    /// Maps the clicked entry to layoutOp and a translated title, then Refresh moves the plan's
    /// show flags over. An unknown value keeps both layoutOp and the title but still refreshes.
    /// </summary>
    public void OnLayoutMenuButtonClick(int data)
    {

        switch(data)
        {
            case 0:
                layoutOp = 0;
                curBtnTitle = "Flow Rate of Target".Translate();
                break;
            case 1:
                layoutOp = 1;
                curBtnTitle = "Average flow rate".Translate();
                break;
            case 2:
                layoutOp = 2;
                curBtnTitle = "Average flow rate with delay".Translate();
                break;
        }
        Refresh();
    }
    /// <summary>
    /// When Popup button clicked
    /// </summary>
    public void OnLayoutClickEventReceived(int data)
    {
        // data decides which setting receives layoutClickOp: 0 sets the refresh time unit and 1
        // the statistics range. Any other value changes nothing before Refresh.
        if (data == 0)
        {
            settings.displayRefreshUnit = (ETimeUnit)layoutClickOp;
        }
        else if (data == 1)
        {
            settings.statRange = (EChartStatRange)layoutClickOp;
        }
        Refresh();
    }

    /// <summary>
    /// Turns on exactly one show flag for layoutOp and, for average and rolling, picks the key. It
    /// does not recompute the plan; that waits for statPlan.Refresh in the next _OnUpdate.
    /// </summary>
    public override void Refresh()
    {
        switch(layoutOp)
        {
            case 0: // stat plan from now
                statPlan.showStatFromNow = true;
                statPlan.showStatAveg = false;
                statPlan.showStatRolling = false;
                break;
            case 1: // stat plan average
                statPlan.showStatFromNow = false;
                statPlan.showStatAveg = true;
                statPlan.showStatRolling = false;
                
                // show average
                switch (this.settings.displayRefreshUnit)
                {
                    case ETimeUnit.Second:
                        statPlan.statAveg = productPool[(int)layoutConfig.displayRefreshUnit].key;
                        break;
                    case ETimeUnit.Minute:
                        statPlan.statAveg = productPool[(int)layoutConfig.displayRefreshUnit].key;
                        break;
                    case ETimeUnit.HalfHour:
                        statPlan.statAveg = productPool[(int)layoutConfig.displayRefreshUnit].key;
                        break;
                    case ETimeUnit.Hour:
                        statPlan.statAveg = productPool[(int)layoutConfig.displayRefreshUnit].key;
                        break;
                }
                break;
            case 2: // stat plan rolling
                statPlan.showStatFromNow = false;
                statPlan.showStatAveg = false;
                statPlan.showStatRolling = true;
                // show rolling
                switch (this.settings.displayRefreshUnit)
                {
                    case ETimeUnit.Second:
                        statPlan.statRolling = productPool[(int)layoutConfig.displayRefreshUnit].key;
                        break;
                    case ETimeUnit.Minute:
                        statPlan.statRolling = productPool[(int)layoutConfig.displayRefreshUnit].key;
                        break;
                    case ETimeUnit.HalfHour:
                        statPlan.statRolling = productPool[(int)layoutConfig.displayRefreshUnit].key;
                        break;
                    case ETimeUnit.Hour:
                        statPlan.statRolling = productPool[(int)layoutConfig.displayRefreshUnit].key;
                        break;
                }
                break;
        }
    }

    public override void SetTipFormatString()
    {
        // Every layout uses the per-second format. style2 records which figure the tip shows, with
        // 0 for average, 1 for rolling and 2 for the current reading, so layoutOp 1 maps to 0, 2
        // to 1 and 0 to 2.
        switch(layoutOp)
        {
            case 1:
                tipFormatString = formatPerSecond;
                tipFormatSetting.style2 = 0;
                break;
            case 2:
                tipFormatString = formatPerSecond;
                tipFormatSetting.style2 = 1;
                break;
            case 0:
                tipFormatString = formatPerSecond;
                tipFormatSetting.style2 = 2;
                break;
        }
    }

    public void OnTabOpen()
    {
        // Both branches make the same call, so the icons refresh from the filter pin set whatever
        // the layout.
        if (layoutOp == 0)
        {
            RefreshIconsFromFilterPinSet();
        }
        else    // 数据窗口模式
        {
            RefreshIconsFromFilterPinSet();
        }
    }

    public override void SetOtherGroupPopupMenuButtons(UIPopupMenu popupMenu)
    {
    }

    public override void TrackingTarget(int obj)
    {
    }
    #endregion  // UIChart Implementation
}
