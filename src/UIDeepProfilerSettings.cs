/*
 * Holds the deep profiler settings panel: a game status button with paused and running icons, an
 * averaging combo box with a refresh button, a time-cost combo box, and four strategy combo boxes,
 * each with its own label and layout rects. Its logic sits in two places. AveOps stores a frame
 * window and tells listeners of each new value. Postcondition runs a check on the result of
 * cloning the live profiler settings and records the tag of a check that fails. The lifecycle
 * overrides and button and combo box handlers take part in the ManualBehaviour create, init, open,
 * update and close sequence.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIDeepProfilerSettings : ManualBehaviour
{
    [SerializeField]
    public UIDeepProfilerInfos infosRef;

    [SerializeField]
    public Image pausedBg;

    [SerializeField]
    public Image pausedIcon;

    [SerializeField]
    public Image runningIcon;

    [SerializeField]
    public Text gameStatusText;

    [SerializeField]
    public Text strategyLabel1;

    [SerializeField]
    public Text strategyLabel2;

    [SerializeField]
    public Text strategyLabel3;

    [SerializeField]
    public Text strategyLabel4;

    [SerializeField]
    public UIButton gameStatusBtn;

    [SerializeField]
    public UIButton aveRefreshBtn;

    [SerializeField]
    public UIComboBox aveComboBox;

    [SerializeField]
    public UIComboBox timecostComboBox;

    [SerializeField]
    public UIComboBox strategyComboBox1;

    [SerializeField]
    public UIComboBox strategyComboBox2;

    [SerializeField]
    public UIComboBox strategyComboBox3;

    [SerializeField]
    public UIComboBox strategyComboBox4;

    [SerializeField]
    public RectTransform strategyComboBoxRect1;

    [SerializeField]
    public RectTransform strategyComboBoxRect2;

    [SerializeField]
    public RectTransform strategyComboBoxRect3;

    [SerializeField]
    public RectTransform strategyComboBoxRect4;

    [SerializeField]
    public RectTransform strategyLabelRect1;

    [SerializeField]
    public RectTransform strategyLabelRect2;

    [SerializeField]
    public RectTransform strategyLabelRect3;

    [SerializeField]
    public RectTransform strategyLabelRect4;

    public GameThreadController threadController;

    public CpuTopology cpuTopology;
    /// <summary>
    /// Set per machine together with cpuTopology; the strategy arrays come in a plain pair and a
    /// hybrid pair alongside it.
    /// </summary>
    public bool isHybrid;

    /// <summary>
    /// Declared as non-generic System.Array, so elements read from these four arrays come back as
    /// object and must be cast by the reader.
    /// </summary>
    public Array mainStrategyArray;
    public Array workerStrategyArray;

    public Array mainStrategyHybridArray;
    public Array workerStrategyHybridArray;

    public bool event_lock;
    /// <summary>
    /// Starts false.
    /// </summary>
    public bool enableCustom = false;

    /// <summary>
    /// Has a single member, so its underlying value is 0.
    /// </summary>
    public enum BoolTrigger
    {
        ShowWhiteListBlocks
    }

    // The averaging window (in frames) of the ruler scope; onValueChanged tells the new window.
    public class AveOps
    {
        /// <summary>
        /// Zero until the first SetValue call; afterwards it is the last value passed in.
        /// </summary>
        public long value;

        /// <summary>
        /// Created by the field initializer for every AveOps, so Invoke in SetValue never meets a
        /// null event.
        /// </summary>
        public UnityEngine.Events.UnityEvent<long> onValueChanged = new UnityEngine.Events.UnityEvent<long>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValue(long _value)
        {
            // The value is stored before listeners run, so a listener that reads value back sees
            // the new window and not the old one.
            this.value = _value;
            this.onValueChanged.Invoke(_value);
        }
    }

    /// <summary>
    /// One instance per panel; listeners added to its event stay attached across every SetValue
    /// call.
    /// </summary>
    public AveOps rulerScopeAveOps = new AveOps();

    // The thread whose affinity mask is being written by hand, -1 for none.
    public int wantWriteAffinityThreadMask = -1;

    /// <summary>
    /// Null until some Postcondition call fails; a passing call does not clear it, so it keeps the
    /// tag of the most recent failure.
    /// </summary>
    public string failedPostcondition;

    // Tries a change on a copy of the profiler settings: the change passes when the predicate, run on
    // the copy, does not report a violation. The tag of the last change that did not pass is kept.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Postcondition(Func<DeepProfilerAssist.Settings, bool> violated, string tag)
    {
        // The predicate receives what Clone() returns, not the settings field itself.
        DeepProfilerAssist.Settings trial = DeepProfiler.profilerAssist.settings.Clone();
        // A predicate that returns true means the change fails: Postcondition(s => true, "x")
        // returns false and leaves failedPostcondition as "x".
        if (violated(trial))
        {
            this.failedPostcondition = tag;
            return false;
        }
        // Reached when the predicate returns false; failedPostcondition is left as it was.
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        return false;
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
    public override void _OnLateUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshGameStatus()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ValueToComboBox()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGameStatusButtonClick(int data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAveRefreshButtonClick(int data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAveComboBoxItemIndexChange()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTimecostComboBoxItemIndexChange()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnStrategyComboBox1ItemIndexChange()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnStrategyComboBox2ItemIndexChange()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnStrategyComboBox3ItemIndexChange()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnStrategyComboBox4ItemIndexChange()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshComboBoxItems()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AdaptiveStrategyRects()
    {
    }
}
