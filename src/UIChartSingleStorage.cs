/*
 * Shows a storage chart built on a SingleStorageStatPlan that counts item kinds. _OnInit sizes the
 * stacked-bar and item-id arrays and sets the hover tip settings. _OnOpen makes the stacked bar's
 * render texture and wires the observed-facilities button, and _OnFree releases the GPU buffer and
 * that texture. Each update copies the active layout's StatProduct from the base chart's
 * productPool into the plan and refreshes it. Refresh and the monitored-facility handlers switch
 * the plan's show flags, keys and settings.observeGroupSource; layoutOp selects current (0),
 * average (1) or rolling (2) throughout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIChartSingleStorage : UIChart
{
    [SerializeField]
    public UIChartStorageItemEntry storageItemEntryPrefab;

    [SerializeField]
    public GameObject storageItemEntryTable;
    [SerializeField]
    public RectTransform storageItemEntryTableRT;

    [SerializeField]
    public Image storageIcon;

    [SerializeField]
    public RawImage stackedBar;
    [SerializeField]
    public Material stackedBarMat;
    [SerializeField]
    public UISimpleGeneralTip stackedBarHoverTip;


    [SerializeField]
    public GameObject warningGroup;
    [SerializeField]
    public GameObject commonGroup;
    [SerializeField]
    public Image invalidIcon;
    [SerializeField]
    public Text warningText;

    [SerializeField]
    public GameObject singleItemGroup;
    [SerializeField]
    public Image singleItemIcon;
    [SerializeField]
    public Text singleItemCount;

    [SerializeField]
    public Text facilityCntText;

    [SerializeField]
    public GameObject emptyTip;

    [SerializeField]
    public UIEventReceiver monitoredBtnEventReceiver;

    public List<UIChartStorageItemEntry> storageItemEntries;
    public SingleStorageStatPlan statPlan;

    /// <summary>
    /// _OnInit allocates twice this many entries per array, so 128 entries for 64 kinds.
    /// </summary>
    public const int kMaxItemKindsCounts = 64;
    public const float kMinFill = 0.01666667f;
    public const int kMixItemId = 1073741824;

    public float[] stackedBarBuffer;
    public int[] itemIdArray;
    public ComputeBuffer itemIdBuffer;
    /// <summary>
    /// Set only when _OnOpen creates the texture, so _OnFree passes the helper a texture this chart
    /// made.
    /// </summary>
    private RenderTexture stackedBarTexture;
    public UISimpleGeneralTip.TipSettings stackedBarTipSetting;

    #region Steering States
    public override bool couldTrack => false;
    public override bool isTracking => false;
    #endregion  // Steering States
    #region MonoBehaviour Implementation
    #endregion  // MonoBehaviour Implementation
    #region UIChart Implementation
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        statPlan = new();
        statPlan.showItemKindsCountCurrent = true;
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
        stackedBarBuffer = new float[2 * kMaxItemKindsCounts];
        itemIdArray = new int[2 * kMaxItemKindsCounts];

        // The tip's reboundPivot sits at the bottom centre, and reboundOffset moves it by 2 on the
        // y axis.
        stackedBarTipSetting = new()
        {
            noTestWhenRebound = false,
            reboundPivot = new Vector2(0.5f, 0),
            reboundOffset = new Vector2(0, 2)
        };

        return true;
    }

    public override void _OnFree()
    {
        // The null-conditional release handles a buffer that was never created. The field is then
        // cleared so a later _OnFree does not release the same buffer twice.
        itemIdBuffer?.Release();
        itemIdBuffer = null;
        ReleaseCreatedTexture(stackedBar, ref stackedBarTexture);
    }

    public override void _OnRegEvent()
    {

    }

    public override void _OnUnregEvent()
    {

    }

    public override void _OnOpen()
    {
        // Creates a 384 by 6 ARGB32 texture with no depth buffer, and only when the bar has no
        // RenderTexture yet.
        if (stackedBar)
        {
            if(stackedBar.texture as RenderTexture == null)
            {
                RenderTexture texture = new(384, 6, 0, RenderTextureFormat.ARGB32, 0);
                stackedBar.texture = texture;
                stackedBarTexture = texture;
            }
        }

        // The receiver is pointed at this GameObject again on every open.
        monitoredBtnEventReceiver.UpdateEventTarget(gameObject, LogicUtil.ResolveUIChart);
    }

    public override void _OnClose()
    {

    }

    public override void _OnUpdate()
    {
        // Sets only the active layout's show flag and leaves clearing the others to Refresh. Case
        // 1 indexes productPool by settings.displayRefreshUnit; the other cases use
        // layoutConfig.displayRefreshUnit.
        switch(layoutOp)
        {
            case 0:
                {
                    StatProduct product = productPool[(int)layoutConfig.displayRefreshUnit];
                    statPlan.statCurrent = product.key;
                    statPlan.showItemKindsCountCurrent = true;
                    statPlan.productFreq = product.freqMillis;
                    statPlan.period = product.period;
                    break;
                }
            case 1:
                {
                    StatProduct product = productPool[(int)this.settings.displayRefreshUnit];
                    statPlan.statAveg = product.key;
                    statPlan.showItemKindsCountAveg = true;
                    statPlan.productFreq = product.freqMillis;
                    statPlan.period = product.period;
                    break;
                }
            case 2:
                {
                    StatProduct product = productPool[(int)layoutConfig.displayRefreshUnit];
                    statPlan.statRolling = product.key;
                    statPlan.showItemKindsCountRolling = true;
                    statPlan.productFreq = product.freqMillis;
                    statPlan.period = product.period;
                    break;
                }
        }

        statPlan.Refresh();
    }

    public override void SetObserveGroupPopupMenuButtons(UIPopupMenu popupMenu)
    {
    }

    public UIPopupMenu CreateObserveGroupMenu(UIPopupMenuButton parentBtn)
    {
        return null;
    }

    public UIPopupMenu CreateMonitoredMenu(UIPopupMenuButton parentBtn)
    {
        // Each entry's data is the integer value of its EChartObserveGroupSource member. The
        // SingleSelection menu checks the entry matching the current settings.observeGroupSource.
        string caption = arrowBtnCaptionContent.Format("Observed facilities");
        List<UIPopupMenuButton.ButtonEntryData> entries = new()
        {
            new()
            {
                content = "Limited to the window".Translate(),
                data = (int)EChartObserveGroupSource.Window
            },
            new()
            {
                content = "Radar station".Translate(),
                data = (int)EChartObserveGroupSource.Radar
            },
            new()
            {
                content = "Selected station".Translate(),
                data = (int)EChartObserveGroupSource.StationSelected
            },
            new()
            {
                content = "Link to planet storage".Translate(),
                data = (int)EChartObserveGroupSource.LinkedSelfDispensers
            }
        };

        GameObject subMenu = Submenu(UIPopupMenu.SubType.SingleSelection, parentBtn.GetComponent<RectTransform>(), caption, entries);
        UIPopupMenu popupMenu = subMenu.GetComponent<UIPopupMenu>();

        popupMenu.UpdateChecks(new int[] { (int)settings.observeGroupSource });
        // Every call builds a new menu and subscribes each of its child buttons to
        // OnMonitoredMenuButtonClick.
        foreach(UIPopupMenuButton btn in popupMenu.childButtons)
        {
            btn.onMenuButtonClick += OnMonitoredMenuButtonClick;
        };

        return popupMenu;
    }

    public void OnMonitoredMenuButtonClick(int data)
    {
        // The switch reads 0 to 3 as Window, Radar, StationSelected and LinkedSelfDispensers. This
        // agrees with the menu's casts only while those members hold those values. UnityEngine
        // assertions run only when UNITY_ASSERTIONS is defined; without it, an out-of-range value
        // matches no case and changes nothing.
        Assert.IsTrue((data >= 0) && (data <= 3));

        switch (data)
        {
            case 0:
                settings.observeGroupSource = EChartObserveGroupSource.Window;
                break;
            case 1:
                settings.observeGroupSource = EChartObserveGroupSource.Radar;
                break;
            case 2:
                settings.observeGroupSource = EChartObserveGroupSource.StationSelected;
                break;
            case 3:
                settings.observeGroupSource = EChartObserveGroupSource.LinkedSelfDispensers;
                break;
        }
    }

    /// <summary>
    /// A menu click only stores the source; this route also calls Refresh.
    /// </summary>
    public void OnMonitoredClickEventReceived(int data)
    {
        OnMonitoredMenuButtonClick(data);

        Refresh();
    }

    /// <summary>
    /// Turns on exactly one show flag for layoutOp and, for average and rolling, picks the key. The
    /// plan is recomputed only by statPlan.Refresh in the next _OnUpdate.
    /// </summary>
    public override void Refresh()
    {
        switch(layoutOp)
        {
            case 0: // stat plan from now
                statPlan.showItemKindsCountCurrent = true;
                statPlan.showItemKindsCountAveg = false;
                statPlan.showItemKindsCountRolling = false;
                break;
            case 1: // stat plan average
                statPlan.showItemKindsCountCurrent = false;
                statPlan.showItemKindsCountAveg = true;
                statPlan.showItemKindsCountRolling = false;
                
                // show average
                switch (this.settings.displayRefreshUnit)
                {
                    case ETimeUnit.Second:
                        statPlan.statAveg = EStatKey.GameHistoryThroughput;
                        break;
                    case ETimeUnit.Minute:
                        statPlan.statAveg = EStatKey.GameHistoryThroughput;
                        break;
                    case ETimeUnit.HalfHour:
                        statPlan.statAveg = EStatKey.GameHistoryThroughput;
                        break;
                    case ETimeUnit.Hour:
                        statPlan.statAveg = EStatKey.GameHistoryThroughput;
                        break;
                }
                break;
            case 2: // stat plan rolling
                statPlan.showItemKindsCountCurrent = false;
                statPlan.showItemKindsCountAveg = false;
                statPlan.showItemKindsCountRolling = true;
                // show rolling
                switch (this.settings.displayRefreshUnit)
                {
                    case ETimeUnit.Second:
                        statPlan.statRolling = EStatKey.GameHistoryThroughput;
                        break;
                    case ETimeUnit.Minute:
                        statPlan.statRolling = EStatKey.GameHistoryThroughput;
                        break;
                    case ETimeUnit.HalfHour:
                        statPlan.statRolling = EStatKey.GameHistoryThroughput;
                        break;
                    case ETimeUnit.Hour:
                        statPlan.statRolling = EStatKey.GameHistoryThroughput;
                        break;
                }
                break;
        }
    }

    public override void SetTipFormatString()
    {
        // style1 0 gives the translated per-second format and 1 the per-minute one. Other values
        // keep the current string.
        switch(this.tipFormatSetting.style1)
        {
            case 0:
                this.tipFormatString = formatPerSecond.Translate();
                break;
            case 1:
                this.tipFormatString = formatPerMinute.Translate();
                break;
        }
    }

    public void OnTabOpen()
    {
        // Runs only when both selectorOnTab and tooltip are present. It passes tooltip.selectors
        // to FollowBorderSelectorPadding so selectorOnTab can take its border padding from them.
        if (this.selectorOnTab && tooltip)
        {
            selectorOnTab.FollowBorderSelectorPadding(tooltip.selectors);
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
