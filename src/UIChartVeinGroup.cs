/*
 * Shows one vein-group stat plan as a dashboard tile. On each update it takes the chart's base
 * plan as a VeinGroupStatPlan and writes the plan's item count into the reservation text; a base
 * plan of another kind leaves the tile as it is. The two tracking properties read the same
 * statPlan field, so they see the plan stored by the last update, and they compare the
 * application's tracker against the plan's vein group index. The serialized fields are references
 * set in the Unity inspector.
 */
using BlueprintTreatise;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Unity.Profiling.LowLevel;
using UnityEngine;
using UnityEngine.UI;

public class UIChartVeinGroup : UIChart
{
    /// <summary>
    /// Set from basePlan at every _OnUpdate; both tracking properties below dereference it, so they
    /// depend on an update having stored a plan.
    /// </summary>
    public VeinGroupStatPlan statPlan;
    /// <summary>
    /// Tracking is offered only while the group still holds items: an itemCount of 0 or below gives
    /// false.
    /// </summary>
    public override bool couldTrack => this.statPlan.itemCount > 0;
    /// <summary>
    /// True only while the tracker is in Move mode and its station target equals this group's
    /// index; e.g. target 7 with veinGroupIdx 7 in Move mode is tracking, while the same target in
    /// another mode is not.
    /// </summary>
    public override bool isTracking => this.application.tracker.destractorType == Destractor.Move && this.application.tracker.stationTarget == this.statPlan.veinGroupIdx;

    [SerializeField] public RectTransform veinBgRectTrans;
    [SerializeField] public Image itemIcon;
    [SerializeField] public Text reservationText;
    [SerializeField] public Text minReservationText;
    [SerializeField] public Text veinCountText;
    [SerializeField] public RawImage veinImagePrefab;
    [SerializeField] public RawImage veinBlocksGraph;

    [SerializeField] public GameObject descGroupGo;
    [SerializeField] public GameObject warningGroupGo;
    [SerializeField] public GameObject commonGroupGo, dataGroupGo, fullWarningGroupGo;
    [SerializeField] public GameObject infiniteIconRight;
    [SerializeField] public GameObject infiniteIconMidGO0;
    [SerializeField] public GameObject infiniteIconMidGO1;
    [SerializeField] public UIDashboardTip layoutTip;
    [SerializeField] public UIEventReceiver layoutBtnEventReceiver;

    [SerializeField] public GameObject displayGO0;
    [SerializeField] public GameObject displayGO1;

    [SerializeField] public Color ironColor;
    [SerializeField] public Color copperColor;
    [SerializeField] public Color siliciumColor;
    [SerializeField] public Color titaniumColor;
    [SerializeField] public Color stoneColor;
    [SerializeField] public Color coalColor;
    [SerializeField] public Color fireiceColor;
    [SerializeField] public Color diamondColor;
    [SerializeField] public Color fractalColor;
    [SerializeField] public Color crysrubColor;
    [SerializeField] public Color gratColor;
    [SerializeField] public Color bambooColor;
    [SerializeField] public Color magColor;

    public List<RawImage> veinImages;
    public StringBuilder sb1, sb2;
    public ComputeBuffer blocksBuffer;
    public int[] blockDatas;
    public const string infAmountPrefix = "      ";
    /// <summary>
    /// Static, so one list is shared by every vein-group tile rather than held by each instance.
    /// </summary>
    public static List<Vector2> map_pos_tmp_list;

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

    // The amount left in the plan's vein group.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        // The as cast yields null both for a missing plan and for a plan of another type, and
        // either case ends the update below.
        statPlan = basePlan as VeinGroupStatPlan;
        if (statPlan == null)
        {
            return;
        }
        // The count is rewritten every frame with plain integer formatting, e.g. an itemCount of
        // 1500 shows as 1500.
        reservationText.text = statPlan.itemCount.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SetObserveGroupPopupMenuButtons(UIPopupMenu popupMenu)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLayoutMenuButtonClick(int data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLayoutClickEventReceived(int data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnFilterChanged()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Refresh()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SetTipFormatString()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SetOtherGroupPopupMenuButtons(UIPopupMenu popupMenu)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void TrackingTarget(int obj)
    {
    }
}
