/*
 * Lays out the deep profiler thread list: a main thread header, headers made from a prefab, a
 * scroll bar, and buttons that change the worker thread count and how many workers are shown. The
 * list also holds an affinity mask panel and references to the bar graph and the settings panel.
 * Each header's rect is looked up by thread index through GetRectTrans, which forwards to
 * GetThreadEntryRectTrans. summarizeJobsBatch stores the batch size and resource state it is given
 * for later reads, and two cached values begin at -1.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIDeepProfilerThreadList : ManualBehaviour
{
    [SerializeField]
    public UIDeepProfilerBarGraph barGraphRef;

    [SerializeField]
    public UIDeepProfilerSettings settingsRef;

    [SerializeField]
    public UIDeepProfilerAffinityMaskPanel affinityMaskPanel;


    [SerializeField]
    public UIDeepProfilerThreadHeader mainThreadEntry;

    [SerializeField]
    public UIDeepProfilerThreadHeader threadEntryPrefab;

    [SerializeField]
    public RectTransform deepProfilerRect;

    [SerializeField]
    public RectTransform titleGroupRect;

    [SerializeField]
    public RectTransform barGraphRect;

    [SerializeField]
    public RectTransform bottomGroupRect;

    [SerializeField]
    public RectTransform topRect;

    [SerializeField]
    public RectTransform phaseBarRect;

    [SerializeField]
    public RectTransform scrollBarRect;

    [SerializeField]
    public RectTransform threadDefaultBtnRect;

    [SerializeField]
    public Text workersCountText;


    [SerializeField]
    public Text threadDefaultLabel;

    [SerializeField]
    public UIButton threadPlusBtn;

    [SerializeField]
    public UIButton threadMinusBtn;

    [SerializeField]
    public UIButton threadDefaultBtn;

    [SerializeField]
    public UIButton threadShowCountPlusBtn;

    [SerializeField]
    public UIButton threadShowCountMinusBtn;

    [SerializeField]
    public Scrollbar threadScrollBar;

    [SerializeField]
    public GameObject bottomGroupMaskGo;

    public GameData gameData;

    public GameThreadController threadController;
    public ThreadManager threadManager;

    /// <summary>
    /// Created with the component, so it is never null even before any header is made.
    /// </summary>
    public List<UIDeepProfilerThreadHeader> threadEntries = new List<UIDeepProfilerThreadHeader>();

    /// <summary>
    /// Null until assigned; CollectThreadMaxLevels reports a bool alongside it.
    /// </summary>
    public uint[] threadMaxLevels;

    /// <summary>
    /// No initializer, so it is 0 until set; kInitialShowWorkersCount below is 20.
    /// </summary>
    public int maxShowWorkersCount;

    public bool event_lock;

    /// <summary>
    /// A const, so its value of 20 is copied into every caller when they are compiled.
    /// </summary>
    public const int kInitialShowWorkersCount = 20;

    // The colour of each thread's bars and header, by thread index.
    public Color[] threadColor = new Color[DeepProfiler.kMaxThreadOrdinals];

    // The controller index of the thread entry under the mouse, -1 for none.
    public int mouseHoverControllerIndex = -1;

    /// <summary>
    /// Hold the arguments of the last summarizeJobsBatch call; both are 0 before the first call.
    /// </summary>
    public int jobsBatchBits;

    public int jobsBatchResState;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RectTransform GetRectTrans(int threadIndex)
    {
        // Passes the index on unchanged, so its result and its handling of an out-of-range index
        // are those of GetThreadEntryRectTrans.
        return GetThreadEntryRectTrans(threadIndex);
    }

    // Sets the batch (2^bits frames) the jobs of the threads are summarized over.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void summarizeJobsBatch(int batchBits, int resState)
    {
        // Both values are stored as given, with no range check on batchBits or resState.
        jobsBatchBits = batchBits;
        jobsBatchResState = resState;
    }
    /// <summary>
    /// Both start at -1, a value no screen scale or thread count takes.
    /// </summary>
    public float _prev_screen_scale = -1;
    public int _extra_thread_count = -1;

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
        return true;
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
    public void OpenAffinityMaskPanel(int threadIndex)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseAffinityMaskPanel()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshThreadEntries(out int entriesHeight)
    {
        // An out parameter must be assigned on every path before the method returns; here it is
        // set to 0.
        entriesHeight = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CollectThreadMaxLevels()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RectTransform GetThreadEntryRectTrans(int threadIndex)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnThreadPlusButtonClick(int data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnThreadMinusButtonClick(int data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnThreadDefaultButtonClick(int data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnThreadShowCountButtonClick(int data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnThreadScrollBarValueChanged(float value)
    {
    }
}
