/*
 * Tracks research progress and speed for the current technology. _OnCreate builds a TechStatPlan
 * for GameMain.history.currentTech plus a productPool, and _OnOpen prepares the graph texture,
 * text builders and timer. When tracking, each update refreshes the plan at most every three
 * seconds; in the stats layout it then writes the ETA, the speed text and a graph drawn by
 * blitting a material fed from a ComputeBuffer. When not tracking, each update re-aims the plan at
 * the current tech and sizes the progress bar. Both paths share lastUpdateDetailTime, and Refresh
 * writes the result text from the base chart's dataView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIChartTech : UIChart
{
    public TechStatPlan statPlan;
    /// <summary>
    /// Display GameObject when doing research.
    /// </summary>
    [SerializeField]
    public GameObject researchingTechGroupGo = null;
    [SerializeField]
    public GameObject warningGroup = null;
    /// <summary>
    /// Display GameObject when not doing research.
    /// </summary>
    [SerializeField]
    public GameObject elementGroupGo = null;
    [SerializeField]
    public GameObject stopResearchingGo = null;
    [SerializeField]
    public Image techIcon = null;
    [SerializeField]
    public Image techProgressImage = null;
    [SerializeField]
    public Text timeText0 = null;
    [SerializeField]
    public Text timeText1 = null;
    [SerializeField]
    public Text uploadSpeedText = null;
    [SerializeField]
    public RawImage statGraph = null;
    [SerializeField]
    public UIEventReceiver layoutBtnEventReceiver = null;
    [SerializeField]
    public GameObject displayGo0;
    [SerializeField]
    public GameObject displayGo1;

    /// <summary>
    /// Holds the graph samples as floats for the material. It is recreated only when the sample
    /// count changes and is released in _OnFree.
    /// </summary>
    public ComputeBuffer productBuffer;
    public Material material;

    public StringBuilder sb0;
    public StringBuilder sb1;

    /// <summary>
    /// Holds the DateTime ticks of the last timed text refresh. Both timed blocks in _OnUpdate
    /// compare against it and reset it.
    /// </summary>
    public long lastUpdateDetailTime;

    private RenderTexture createdTexture;

    #region UIChart overrides

    public override void _OnCreate()
    {
        statPlan = new TechStatPlan();
        statPlan.All(false);
        statPlan.showTechInfo = true;
        statPlan.techId = GameMain.history.currentTech;

        dataView = statPlan.GetDataView();

        productPool = new StatProduct[(int)ETimeUnit.Last];
        // Only the Second and Minute slots are assigned.
        productPool[(int)ETimeUnit.Second] = new StatProduct(EStatKey.GameHistoryTechSpeed, 0, 8);
        productPool[(int)ETimeUnit.Minute] = new StatProduct(EStatKey.GameHistoryTechSpeed, 14, 13);
    }

    public override void _OnDestroy()
    {
        ReleaseCreatedTexture(statGraph, ref createdTexture);
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
        productBuffer?.Release();
        productBuffer = null;
    }

    public override void _OnRegEvent()
    {
    }

    public override void _OnUnregEvent()
    {
    }

    public override void _OnOpen()
    {
        if (statGraph)
        {
            if (statGraph.texture as RenderTexture == null)
            {
                RenderTexture texture = new RenderTexture(384, 256, 16, RenderTextureFormat.ARGB32, 0);
                statGraph.texture = texture;
                createdTexture = texture;
            }
        }
        layoutBtnEventReceiver.UpdateEventTarget(this.gameObject, LogicUtil.ResolveUIChart);

        sb0 = new StringBuilder();
        sb1 = new StringBuilder();

        // Starting at zero lets the first update's three-second check pass at once.
        lastUpdateDetailTime = 0;
    }

    public override void _OnClose()
    {
    }

    public override void _OnUpdate()
    {
        long now = DateTime.Now.Ticks;
        if (isTracking)
        {
            // 3_000_0000 is 30,000,000 ticks of 100 ns each, which is 3 seconds, so this block
            // runs at most once every three seconds.
            if (now - lastUpdateDetailTime >= 3_000_0000)
            {
                statPlan.Refresh();

                // update texts.
                sb0.Clear();
                sb1.Clear();

                // Minute gives "/m" and Second gives "/s"; other units print no suffix.
                string timeUnit = this.layoutConfig.displayRefreshUnit switch
                {
                    ETimeUnit.Second => "/s",
                    ETimeUnit.Minute => "/m",
                    _ => string.Empty
                };
                
                // Only the stats layout (1) writes texts and draws the graph. Layout 0 still
                // refreshes the plan and advances the timer.
                if (layoutOp == 1)
                {
                    // With no from-now speed the group hides and both texts show dashes.
                    if (this.statPlan.speedFromNow == null)
                    {
                        researchingTechGroupGo.SetActive(false);
                        timeText1.text = "－－";
                        uploadSpeedText.text = "－－";
                    }
                    else
                    {
                        researchingTechGroupGo.SetActive(true);

                        sb0.AppendFormat("ETA:{0}", UIRoot.TicksToDurationString(this.statPlan.etaFromNow));
                        timeText0.text = sb0.ToString();

                        // The global origin string picks average or rolling speed. Any other value
                        // leaves sb1 empty, so the speed text is cleared.
                        switch (FactoryModel.rawRollingStatSpeedOriginString)
                        {
                            case RollingStat<long>.SPEED_ORIGIN:
                                sb1.AppendFormat(FormattingConstants.aveg_stat_fmt, UIRoot.FormatDouble(this.statPlan.averageSpeed), timeUnit);
                                break;
                            case RollingStat<long>.SPEED_ORIGIN_DELAY:
                                sb1.AppendFormat(FormattingConstants.rolling_stat_fmt, UIRoot.FormatDouble(this.statPlan.rollingSpeed), timeUnit);
                                break;
                        }
                        uploadSpeedText.text = sb1.ToString();

                        if (statGraph.texture as RenderTexture == null)
                        {
                            Debug.LogWarning($"{this.GetType()} [missing RenderTexture]");
                        }
                        else
                        {
                            // displayType 2 draws historyDetail; every other value draws
                            // rawHistoryDetail.
                            long[] detail = this.settings.displayType switch
                            {
                                2 => statPlan.speedFromNow.historyDetail,
                                _ => statPlan.speedFromNow.rawHistoryDetail
                            }; 
                            long peak = ComputePeak(detail);

                            int detailLength = detail.Length;
                            // The stride is sizeof(float), 4 bytes, matching the float array. A
                            // length change releases the old buffer before making a new one, and
                            // an unchanged length reuses it.
                            if (productBuffer == null)
                            {
                                productBuffer = new ComputeBuffer(detailLength, sizeof(float));
                            }
                            else if (detailLength != productBuffer.count)
                            {
                                productBuffer.Release();
                                productBuffer = new ComputeBuffer(detailLength, sizeof(float));
                            }

                            float[] values = new float[detailLength];
                            // Copies each sample as a float, capped at peak.
                            for (int i = 0; i < detail.Length; ++i)
                            {
                                values[i] = detail[i] < peak ? detail[i] : peak;
                            }

                            productBuffer.SetData(values, 0, 0, detailLength);

                            // preferred ends up as period times frequency: with period 2 and 3
                            // times, preferredRcp is 1/6 and preferred is 6.
                            float preferredRcp = 1.0f / (layoutConfig.displayRefreshFrequencyPeriod * layoutConfig.displayRefreshFrequencyTimes);
                            float preferred = 1.0f / preferredRcp;
                            // The multiplier is the distance in enum values from Minute, so the
                            // Minute unit gives a window of 0.
                            int window = detail.Length * ((int)ETimeUnit.Minute - (int)layoutConfig.displayRefreshUnit);

                            material.SetBuffer("products", productBuffer);
                            material.SetInt("productsNum", detailLength);
                            material.SetFloat("preferred", preferred);
                            // The shader gets the reciprocal of peak, for example 0.004 for a peak
                            // of 250. A zero peak sends 0 instead, so nothing divides by zero.
                            material.SetFloat("peak", peak > 0 ? 1.0f / peak : 0.0f);
                            material.SetInt("window", window);

                            // A Blit with a null source renders the material over the whole graph
                            // texture.
                            Graphics.Blit(null, statGraph.texture as RenderTexture, material);
                        }
                    }
                }

                // This is set whether or not layoutOp is 1, so the three-second pace holds in both
                // layouts.
                lastUpdateDetailTime = now;
            }
        }
        else
        {
            // When not tracking, each frame re-aims the plan at the current tech, enables tech
            // info and from-now speed, and refreshes it.
            statPlan.techId = GameMain.history.currentTech;
            statPlan.all = false;
            statPlan.showTechInfo = true;
            statPlan.showSpeedFromNow = true;
            statPlan.Refresh();

            // reflush NOW.
            if (statPlan.speedFromNow == null || statPlan.done)
            {
                driving = false;
                researchingTechGroupGo.SetActive(false);
                uploadSpeedText.text = "－－";
            }
            else
            {
                // The bar width is speedFill times the window width, so 0.25 in a 400-wide window
                // gives 100.
                techProgressImage.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, this.statPlan.techInfo.speedFill * layoutConfig.windowSize.width);
                if (!driving)
                {
                    driving = true;
                    researchingTechGroupGo.SetActive(true);
                }
            }
        }

        // Runs whenever driving is off, including while tracking. If the tracking block refreshed
        // this frame, lastUpdateDetailTime already equals now, so this block waits another three
        // seconds.
        if (!driving)
        {
            if (now - lastUpdateDetailTime >= 3_000_0000)
            {
                sb1.Clear();
                switch (FactoryModel.rawRollingStatSpeedOriginString)
                {
                    case RollingStat<long>.SPEED_ORIGIN:
                        long[] aveg = this.statPlan.speedAveg?.detail;
                        // Shows the last detail sample divided by 3600, so 7200 reads as 2. It
                        // shows 0 when the plan has no such detail.
                        long seedsPerSecond = aveg != null ? aveg[aveg.Length - 1] : 0L;
                        sb1.AppendFormat(
                            FormattingConstants.aveg_stat_fmt,
                            UIRoot.FormatDouble(1.0 * seedsPerSecond / 3600.0),
                            "s"
                            );
                        break;
                    case RollingStat<long>.SPEED_ORIGIN_DELAY:
                        long[] roll = this.statPlan.speedRollingDetail?.detail;
                        long seedsPerSecondD = roll != null ? roll[roll.Length - 1] : 0L;
                        sb1.AppendFormat(
                            FormattingConstants.rolling_stat_fmt,
                            UIRoot.FormatDouble(1.0 * seedsPerSecondD / 3600.0),
                            "s"
                            );
                        break;
                }
                uploadSpeedText.text = sb1.ToString();

                lastUpdateDetailTime = now;
            }
        }

        // Only the first warning in GetAllWarnings order is used. An inactive one keeps the group
        // visible but with empty text.
        IEnumerable<KeyValuePair<EWarningKey, UIChart.Warning>> query = GetAllWarnings();
        if (query.Any())
        {
            warningGroup.SetActive(true);
            UIChart.Warning warning = query.First().Value;
            if (warning.active)
                SetWarningText(warningTip.Format(warning.content));
            else
                SetWarningText("");
        }
        else
        {
            warningGroup.SetActive(false);
        }
    }

    #endregion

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
        List<UIPopupMenuButton.ButtonEntryData> entries = new()
        {
            new() {
                content = "Time interval".Translate(),
                data = 0,
                subMenu = CreateSelectIntervalMenu(parentBtn),
            },
            new() {
                content = "Observe range".Translate(),
                data = 1,
                subMenu = CreateObserveRangeMenu(parentBtn),
            }
        };

        GameObject subMenu = Submenu(UIPopupMenu.SubType.MultipleSelection, parentBtn.GetComponent<RectTransform>(), captial, entries);
        UIPopupMenu popupMenu = subMenu.GetComponent<UIPopupMenu>();

        popupMenu.UpdateChecks(new int[] { layoutOp });
        foreach(UIPopupMenuButton btn in popupMenu.childButtons)
        {
            btn.onMenuButtonClick += OnLayoutMenuButtonClick;
        };

        return popupMenu;
    }

    public void OnLayoutMenuButtonClick(int data)
    {
        // layoutOp takes data as is: 0 shows displayGo0 with the Window title, and 1 shows
        // displayGo1 with Stats. Other values change layoutOp only. This path does not call
        // Refresh.
        layoutOp = data;

        if (layoutOp == 0)
        {
            curBtnTitle = "Window".Translate();
            displayGo0.SetActive(true);
            displayGo1.SetActive(false);
        }
        else if (layoutOp == 1)
        {
            curBtnTitle = "Stats".Translate();
            displayGo0.SetActive(false);
            displayGo1.SetActive(true);
        }
        layoutBtnText.text = arrowBtnCaptionContent.FormatLines(new string[] { "%BTNCAPTION%" }, curBtnTitle);
    }

    /// <summary>
    /// data 0 casts layoutClickOp into the refresh unit and 1 into the statistics range. The
    /// caption is then redrawn with the unchanged title before Refresh.
    /// </summary>
    public void OnLayoutClickEventReceived(int data)
    {
        if (data == 0)
        {
            settings.displayRefreshUnit = (ETimeUnit)layoutClickOp;
        }
        else if (data == 1)
        {
            settings.statRange = (EChartStatRange)layoutClickOp;
        }
        layoutBtnText.text = arrowBtnCaptionContent.FormatLines(new string[] { "%BTNCAPTION%" }, curBtnTitle);
        Refresh();
    }

    #region Global hooks
    /// <summary>
    /// A filter change runs the base handling first, then rewrites the result text.
    /// </summary>
    public override void OnFilterChanged()
    {
        base.OnFilterChanged();
        Refresh();
    }

    public override void Refresh()
    {
        // long.MinValue is the smallest possible timestamp, so any timestamp compared against it
        // is newer.
        updateTimestamp = long.MinValue;

        // style2 -1 prints throughputFill. 0, 1 and 2 print the average, the rolling average and
        // the current throughput. Any other value leaves resultText unchanged.
        if (this.tipFormatSetting.style2 == -1)   // 特别指定为文本型
        {
            resultText.text = tipFormatString.FormatEx(dataView.throughputFill);
        }
        else    // 特别指定为数值型
        {
            switch (this.tipFormatSetting.style2)
            {
                case 0: // 平均数
                    resultText.text = tipFormatString.FormatEx(dataView.speedAveg.average);
                    break;
                case 1: // 滚动平均数
                    resultText.text = tipFormatString.FormatEx(dataView.speedRolling.average);
                    break;
                case 2: // 当前读数
                    resultText.text = tipFormatString.FormatEx(dataView.throughput);
                    break;
            }
        }
    }
    #endregion  // Global hooks

    /// <summary>
    /// Returns the largest element, starting from 0: {3, 9, 4} gives 9, while an empty or
    /// all-negative array gives 0.
    /// </summary>
    public long ComputePeak(long[] detail)
    {
        long peak = 0;
        for (int i = 0; i < detail.Length; i++)
        {
            long cur = detail[i];
            peak = peak > cur ? peak : cur;
        }
        return peak;
    }
}
