/*
 * Records nested timing samples for each thread slot into preallocated pools, one frame at a time.
 * Every method maps its thread argument to slot thread + 1, so -1 is slot 0 and 0 is slot 1; extra
 * threads are placed past EXTRA_THREAD_OFFSET. Each slot has a sample pool, a write cursor in
 * sampleCursors and a stack of open sample ids. Begin methods append a sample and push it, End
 * methods pop it and stamp its end counter, and the Major variants skip the stack. FrameStart
 * closes the previous frame through FrameEnd and records frameStartCounter, while the reset
 * methods rewind the cursors so the pools are overwritten.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static DeepProfiler;

public partial class DeepProfiler
{
    [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceCounter", ExactSpelling = true)]
    public static extern Int32 QueryPerformanceCounter(ref Int64 count);
    [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceFrequency", ExactSpelling = true)]
    public static extern Int32 QueryPerformanceFrequency(ref Int64 frequency);
    private static bool initialized;
    public static bool supported = false;
    public static Int64 frequency = 0;

    public static int engineFrame = 0;
    public static Int64 prevFrameEndCounter = 0;
    public static Int64 frameStartCounter = 0;
    public static Int64 frameEndCounter = 0;
    public static Int64 frameEndCounterRecorded = 0;
    public static Int64 extraSelfCostCounter = 0;
    private static bool initedValue;

    public const int WORKER_THREAD_OFFSET = 1;
    public const int EXTRA_THREAD_COUNT = 7;
    public static DeepProfilerSampleStack[] threadStacks;
    public static DeepProfilerSample[][] samplePools;
    public static Pad128Int[] sampleCursors;

    /// <summary>
    /// Creates 8 slots (1 + 7), each with a 16384-sample pool and a fresh stack, fills entryNames
    /// from DPEntry up to End, then opens the first frame. initialized is set before FrameStart, so
    /// inited turns true once FrameStart sets supported.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Init()
    {
        DeepProfiler.frequency = System.Diagnostics.Stopwatch.Frequency;

        DeepProfiler.threadStacks = new DeepProfilerSampleStack[WORKER_THREAD_OFFSET + EXTRA_THREAD_COUNT];
        DeepProfiler.samplePools = new DeepProfilerSample[threadStacks.Length][];
        for (int i = 0; i < threadStacks.Length; i++)
        {
            // Init runs on the array element in place, because indexing an array of structs gives
            // the element itself, not a copy.
            DeepProfiler.threadStacks[i].Init();
            DeepProfiler.samplePools[i] = new DeepProfilerSample[DeepProfiler.MAX_POOL_SIZE];
        }

        DeepProfiler.sampleCursors = new Pad128Int[DeepProfiler.threadStacks.Length];
        DeepProfiler.entryNames = new string[(int)DPEntry.End];
        for (int j = 0; j < DeepProfiler.entryNames.Length; j++)
        {
            // Each name starts as the enum member's name; RefreshStringConfig later replaces the
            // range that starts at Supervisor.
            DeepProfiler.entryNames[j] = ((DPEntry)j).ToString();
        }

        DeepProfiler.inited = true;
        DeepProfiler.initialized = true;
        DeepProfiler.FrameStart();
        DeepProfiler.FrameResetLite();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Free()
    {
        // The current frame is closed and rewound before the stacks and pools are dropped. Begin
        // and End calls made after this throw on the null arrays until Init runs again.
        DeepProfiler.FrameEnd();
        DeepProfiler.FrameReset();

        DeepProfiler.threadStacks = null;
        DeepProfiler.samplePools = null;

        DeepProfiler.inited = false;
    }

    public static bool inited
    {
        // True only after FrameStart has set supported and while initialized holds; the setter
        // changes only initialized.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return DeepProfiler.supported && DeepProfiler.initialized; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set { DeepProfiler.initialized = value; }
    }

    public static long counterFrequency
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return DeepProfiler.frequency; }
    }

    public static bool inScope
    {
        // False once an error was logged on an earlier engineFrame than the current one; true on
        // the errored frame itself and whenever no error is flagged. The setter stores nothing, so
        // the value is always computed.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return DeepProfiler.engineFrame == DeepProfiler.erroredFrame || !DeepProfiler.frameErrored; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    public static int EXTRA_THREAD_OFFSET
    {
        // Evaluates to 8, the slot count Init creates; extra thread slots begin at this index.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return 1 + DeepProfiler.EXTRA_THREAD_COUNT; }
    }

    public static int MAX_POOL_SIZE
    {
        // 16 * 1024 = 16384 samples per slot per frame; appending past that throws
        // IndexOutOfRangeException.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return 16 * 1024; }
    }

    public static bool reportErrors
    {
        // Always true, so a type mismatch in EndSample or EndMajorSample is always logged and
        // flagged.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return true; }
    }

    // 不得减少
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetThreadCount(int threadCount)
    {
        // Example: threadCount 4 needs 4 + 8 = 12 slots. With 8 slots existing, slots 0–7 keep
        // their pool arrays, stacks and cursor values, so samples already recorded survive, and
        // slots 8–11 get new ones. A request that needs 12 slots or fewer returns at once.
        int newThreadCount = threadCount + DeepProfiler.EXTRA_THREAD_OFFSET;
        if (newThreadCount <= DeepProfiler.threadStacks.Length) return;

        var newStacks = new DeepProfilerSampleStack[newThreadCount];
        var newPools = new DeepProfilerSample[newThreadCount][];
        var newCursors = new Pad128Int[newThreadCount];

        for (int i = 0; i < newThreadCount; i++)
        {
            // 保留已有的
            if (i < DeepProfiler.threadStacks.Length)
            {
                newStacks[i] = DeepProfiler.threadStacks[i];
                newPools[i] = DeepProfiler.samplePools[i];
                newCursors[i] = DeepProfiler.sampleCursors[i];
                continue;
            }

            // 新建新的
            newStacks[i].Init();
            newPools[i] = new DeepProfilerSample[DeepProfiler.MAX_POOL_SIZE];
            newCursors[i] = new Pad128Int(0);
        }

        DeepProfiler.threadStacks = newStacks;
        DeepProfiler.samplePools = newPools;
        DeepProfiler.sampleCursors = newCursors;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EnsureSamplePoolCapacity(int index)
    {
        // Growth goes through SetThreadCount with the current length, which adds
        // EXTRA_THREAD_OFFSET more slots: an index of 8 with 8 slots grows the arrays to 16.
        if (index >= DeepProfiler.samplePools.Length)
        {
            DeepProfiler.SetThreadCount(DeepProfiler.threadStacks.Length);
        }
    }

    /// <summary>
    /// Unlike FrameResetLite, this also refills every stack's sampleIds with -1; both zero the
    /// cursors and engineFrame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FrameReset()
    {
        for (int i = 0; i < DeepProfiler.threadStacks.Length; i++)
        {
            DeepProfiler.threadStacks[i].Reset();
            DeepProfiler.sampleCursors[i].int0 = 0;
        }
        DeepProfiler.engineFrame = 0;
    }

    /// <summary>
    /// Rewinds only the cursors; old ids stay in sampleIds and old samples stay in the pools until
    /// they are overwritten.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FrameResetLite()
    {
        for (int i = 0; i < DeepProfiler.threadStacks.Length; i++)
        {
            DeepProfiler.threadStacks[i].cursor = 0;
            DeepProfiler.sampleCursors[i].int0 = 0;
        }
        DeepProfiler.engineFrame = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool FrameStart()
    {
        DeepProfiler.EnsureSamplePoolCapacity(0);

        // FrameEnd runs first, so the previous frame's end counter and the engineFrame increment
        // both come before the new start counter is read.
        DeepProfiler.FrameEnd();
        DeepProfiler.frameStartCounter = DeepProfiler.GetCounter();

        DeepProfiler.inScope = engineFrame == erroredFrame || frameErrored == false;
        // After an error on an earlier frame, this returns false and supported is not set.
        if (DeepProfiler.inScope == false) return false;

        // supported is only ever set true here, and inited depends on it.
        DeepProfiler.supported = true;
        DeepProfiler.EnsureSamplePoolCapacity(0);

        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool FrameEnd()
    {
        // Argument 0 addresses slot 1 (thread + 1) and closes its innermost open sample, if one is
        // open.
        DeepProfiler.EndSample(0);
        frameEndCounter = DeepProfiler.GetCounter();

        extraSelfCostCounter = 0;

        // Both fields copy the end counter just read.
        DeepProfiler.prevFrameEndCounter = DeepProfiler.frameEndCounter;
        DeepProfiler.frameEndCounterRecorded = DeepProfiler.frameEndCounter;
        DeepProfiler.engineFrame++;
        return true;
    }

    public static bool hasLogicTickSamples
    {
        // Slot WORKER_THREAD_OFFSET (1) is checked for any sample recorded this frame; the length
        // check keeps the index in range.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return DeepProfiler.threadStacks.Length > DeepProfiler.WORKER_THREAD_OFFSET && DeepProfiler.sampleCursors[DeepProfiler.WORKER_THREAD_OFFSET].int0 > 0; }
    }

    public static int logicTickSampleCount
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return (DeepProfiler.threadStacks.Length > DeepProfiler.WORKER_THREAD_OFFSET) ? DeepProfiler.sampleCursors[DeepProfiler.WORKER_THREAD_OFFSET].int0 : 0; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static long GetCounter()
    {
        Int64 c = 0;
        // Stopwatch ticks use the same unit as Stopwatch.Frequency, which Init stores in
        // frequency, so a tick difference divided by frequency gives seconds.
        c = System.Diagnostics.Stopwatch.GetTimestamp();
        return c;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BeginSample(DPEntry entry, int thread = -1, long detail = -1)
    {
        // At 32 open samples the call records nothing. Otherwise the sample takes the next pool
        // index, its level is the current depth, and its parentId is the id on top of the stack,
        // or -1 at depth 0. Example: with ids 0 and 3 open, a new sample gets level 2 and parentId
        // 3.
        if (DeepProfiler.threadStacks[thread + 1].cursor >= DeepProfilerSampleStack.MAX_STACK_LEN) return;

        // Post-increment: the sample is written at the old cursor value and the cursor moves on by
        // one.
        int index = DeepProfiler.sampleCursors[thread + 1].int0++;

        ref var sample = ref DeepProfiler.samplePools[thread + 1][index];
        sample.id = index;
        sample.level = DeepProfiler.threadStacks[thread + 1].cursor;
        sample.type = entry;
        sample.detail = detail;
        sample.startCounter = DeepProfiler.GetCounter();
        // endCounter starts equal to startCounter, so a sample that is never closed has a duration
        // of 0.
        sample.endCounter = sample.startCounter;
        sample.parentId = (sample.level == 0) ? -1
            : DeepProfiler.threadStacks[thread + 1].sampleIds[DeepProfiler.threadStacks[thread + 1].cursor - 1];

        DeepProfiler.threadStacks[thread + 1].sampleIds[DeepProfiler.threadStacks[thread + 1].cursor] = index;
        DeepProfiler.threadStacks[thread + 1].cursor++;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndSample(int thread = -1, long detail = -2)
    {
        // Pops the innermost open sample whatever its type and stamps its end time; detail -2
        // keeps the detail set at begin. Does nothing when no sample is open.
        if (DeepProfiler.threadStacks[thread + 1].cursor == 0) return;

        int id = DeepProfiler.threadStacks[thread + 1].sampleIds[DeepProfiler.threadStacks[thread + 1].cursor - 1];
        DeepProfiler.threadStacks[thread + 1].cursor--;
        ref var sample = ref DeepProfiler.samplePools[thread + 1][id];
        sample.endCounter = DeepProfiler.GetCounter();
        if (detail != -2) sample.detail = detail;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndSample(DPEntry entry, int thread = -1)
    {
        if (DeepProfiler.threadStacks[thread + 1].cursor == 0) return;

        int id = DeepProfiler.threadStacks[thread + 1].sampleIds[DeepProfiler.threadStacks[thread + 1].cursor - 1];
        ref var sample = ref DeepProfiler.samplePools[thread + 1][id];

        // On a type mismatch the stack is left as it is, the error is logged with the frame
        // number, and erroredFrame and frameErrored make inScope false from the next engineFrame
        // on.
        if (sample.type != entry)
        {
            if (DeepProfiler.reportErrors)
            {
                DeepProfiler.frameErrored = true;
                UnityEngine.Debug.LogError(sample.type + " != " + entry + ", error@" + DeepProfiler.engineFrame);
                DeepProfiler.erroredFrame = DeepProfiler.engineFrame;
            }
            return;
        }

        // The pop happens only when the types match.
        DeepProfiler.threadStacks[thread + 1].cursor--;
        sample.endCounter = DeepProfiler.GetCounter();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BeginCounterSample(Int64 counterAssigned, DPEntry entry, int thread = -1, long detail = -1)
    {
        // Takes its start time from the caller. Unlike BeginSample it has no depth check and sets
        // parentId to -1 even when nested, though level still records the depth.
        int index = DeepProfiler.sampleCursors[thread + 1].int0++;
        DeepProfiler.samplePools[thread + 1][index].id = index;
        DeepProfiler.samplePools[thread + 1][index].level = DeepProfiler.threadStacks[thread + 1].cursor;
        DeepProfiler.samplePools[thread + 1][index].type = entry;
        DeepProfiler.samplePools[thread + 1][index].detail = detail;
        DeepProfiler.samplePools[thread + 1][index].startCounter = counterAssigned;
        DeepProfiler.samplePools[thread + 1][index].endCounter = DeepProfiler.samplePools[thread + 1][index].startCounter;
        DeepProfiler.samplePools[thread + 1][index].parentId = -1;

        DeepProfiler.threadStacks[thread + 1].sampleIds[DeepProfiler.threadStacks[thread + 1].cursor] = index;
        DeepProfiler.threadStacks[thread + 1].cursor++;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndCounterSample(long counterAssigned, int thread = -1)
    {
        // Pops like EndSample but takes the end time from the caller.
        if (DeepProfiler.threadStacks[thread + 1].cursor == 0) return;

        int id = DeepProfiler.threadStacks[thread + 1].sampleIds[DeepProfiler.threadStacks[thread + 1].cursor - 1];
        DeepProfiler.threadStacks[thread + 1].cursor--;
        DeepProfiler.samplePools[thread + 1][id].endCounter = counterAssigned;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BeginMajorSample(DPEntry entry, int thread = -1, long detail = -1)
    {
        // A major sample is appended with level 0 and no parent but is not pushed, so stack-based
        // Begin and End calls in the same slot are not affected by it.
        int index = DeepProfiler.sampleCursors[thread + 1].int0++;
        DeepProfiler.samplePools[thread + 1][index].id = index;
        DeepProfiler.samplePools[thread + 1][index].level = 0;
        DeepProfiler.samplePools[thread + 1][index].type = entry;
        DeepProfiler.samplePools[thread + 1][index].detail = detail;
        DeepProfiler.samplePools[thread + 1][index].startCounter = DeepProfiler.GetCounter();
        DeepProfiler.samplePools[thread + 1][index].endCounter = DeepProfiler.samplePools[thread + 1][index].startCounter;
        DeepProfiler.samplePools[thread + 1][index].parentId = -1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BeginMajorCounterSample(Int64 counterAssigned, DPEntry entry, int thread = -1, long detail = -1)
    {
        int index = DeepProfiler.sampleCursors[thread + 1].int0++;
        DeepProfiler.samplePools[thread + 1][index].id = index;
        DeepProfiler.samplePools[thread + 1][index].level = 0;
        DeepProfiler.samplePools[thread + 1][index].type = entry;
        DeepProfiler.samplePools[thread + 1][index].detail = detail;
        DeepProfiler.samplePools[thread + 1][index].startCounter = counterAssigned;
        DeepProfiler.samplePools[thread + 1][index].endCounter = DeepProfiler.samplePools[thread + 1][index].startCounter;
        DeepProfiler.samplePools[thread + 1][index].parentId = -1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndMajorSample(int thread = -1)
    {
        // Closes the most recently appended sample in the slot, not a matched begin: if any sample
        // was begun after the major one, that later sample gets the end time. With no sample this
        // frame the index is -1 and the access throws.
        int index = DeepProfiler.sampleCursors[thread + 1].int0 - 1;
        DeepProfiler.samplePools[thread + 1][index].endCounter = DeepProfiler.GetCounter();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndMajorSample(DPEntry entry, int thread = -1)
    {
        int id = DeepProfiler.sampleCursors[thread + 1].int0 - 1;
        ref var sample = ref DeepProfiler.samplePools[thread + 1][id];

        // The check is made against the last appended sample; a mismatch is logged and flagged as
        // in EndSample, and no end time is stamped.
        if (sample.type != entry)
        {
            if (DeepProfiler.reportErrors)
            {
                DeepProfiler.frameErrored = true;
                UnityEngine.Debug.LogError(sample.type + " != " + entry + ", error@" + DeepProfiler.engineFrame);
                DeepProfiler.erroredFrame = DeepProfiler.engineFrame;
            }
            return;
        }

        sample.endCounter = DeepProfiler.GetCounter();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndMajorCounterSample(Int64 counterAssigned, int thread = -1)
    {
        int index = DeepProfiler.sampleCursors[thread + 1].int0 - 1;
        DeepProfiler.samplePools[thread + 1][index].endCounter = counterAssigned;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BeginExtraThreadSample(DPEntry entry, int thread, int detail = -1)
    {
        // Extra thread t moves to slot EXTRA_THREAD_OFFSET + t (3 goes to slot 11), so the arrays
        // must already hold at least t + 9 slots. The samples are level 0 with no parent but are
        // pushed, so EndExtraThreadSample can pop them.
        thread = DeepProfiler.EXTRA_THREAD_OFFSET + thread - 1;
        int index = DeepProfiler.sampleCursors[thread + 1].int0++;

        ref var sample = ref DeepProfiler.samplePools[thread + 1][index];
        sample.id = index;
        sample.level = 0;
        sample.type = entry;
        sample.detail = detail;
        sample.startCounter = DeepProfiler.GetCounter();
        sample.endCounter = sample.startCounter;
        sample.parentId = -1;

        DeepProfiler.threadStacks[thread + 1].sampleIds[DeepProfiler.threadStacks[thread + 1].cursor] = index;
        DeepProfiler.threadStacks[thread + 1].cursor++;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EndExtraThreadSample(int thread)
    {
        // Uses the same slot mapping as BeginExtraThreadSample and returns when nothing is open.
        thread = DeepProfiler.EXTRA_THREAD_OFFSET + thread - 1;
        if (DeepProfiler.threadStacks[thread + 1].cursor == 0) return;

        int id = DeepProfiler.threadStacks[thread + 1].sampleIds[DeepProfiler.threadStacks[thread + 1].cursor - 1];
        ref var sample = ref DeepProfiler.samplePools[thread + 1][id];
        sample.endCounter = DeepProfiler.GetCounter();

        DeepProfiler.threadStacks[thread + 1].cursor--;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DeepProfilerSample[] GetSamples(int thread, out int cursor)
    {
        // Returns the live pool, not a copy; only the first cursor entries belong to this frame,
        // and the rest hold older data.
        cursor = DeepProfiler.sampleCursors[thread + 1].int0;
        return DeepProfiler.samplePools[thread + 1];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double QueryFirstSampleTimeCost(DPEntry entry, int thread = -1)
    {
        // Searches indices 0 to cursor - 1 in pool order and returns the first match's duration in
        // seconds, or -1 when the entry does not occur.
        int levelMin = Array.FindIndex(samplePools[thread + 1], 0, DeepProfiler.sampleCursors[thread + 1].int0, s => s.type == entry);
        return (levelMin < 0) ? -1 : samplePools[thread + 1][levelMin].duration;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double QueryTotalSampleTimeCost(DPEntry entry, int thread = -1)
    {
        double duration = 0;
        var samples = DeepProfiler.samplePools[thread + 1];
        int cursor = DeepProfiler.sampleCursors[thread + 1].int0;
        // Sums every matching sample in seconds, so a sample nested inside another of the same
        // type adds its time again.
        for (int j = 0; j < cursor; j++)
        {
            if (samples[j].type == entry)
            {
                duration += samples[j].duration;
            }
        }
        return duration;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double QueryTotalSampleTimeCost(DPEntry entry0, DPEntry entry1, int thread = -1)
    {
        double duration = 0;
        var samples = DeepProfiler.samplePools[thread + 1];
        int cursor = DeepProfiler.sampleCursors[thread + 1].int0;
        for (int j = 0; j < cursor; j++)
        {
            // A sample counts once if its type is either entry0 or entry1.
            if (samples[j].type == entry0 || samples[j].type == entry1)
            {
                duration += samples[j].duration;
            }
        }
        return duration;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RefreshStringConfig()
    {
        string L = DPDchMem.LEADING_NAME;
        string R = DPDchMem.TAILING_NAME;
        // Overwrites ResStringTable.kZero names, starting at index (int)DPEntry.Supervisor, with
        // DPDchMem.LTAuncover entries taken from ResStringTable.gf on. Each is passed through
        // LRMask with LEADING_NAME and TAILING_NAME. Init must have allocated entryNames first.
        for (int i = 0; i < ResStringTable.kZero; i++)
        {
            DeepProfiler.entryNames[(int)DPEntry.Supervisor + i] = DPDchMem.LTAuncover[ResStringTable.gf + i].LRMask(L, R);
        }
    }

    public static string[] entryNames;
    public static bool watchEnabled;
    /// <summary>
    /// int.MaxValue means no errored frame has been recorded.
    /// </summary>
    public static int erroredFrame = int.MaxValue;
    public static bool frameErrored = false;

    // Power of two: the bar graph masks thread ordinals with (count - 1).
    public const int kMaxThreadOrdinals = 64;

    public static DPFrontend deepProfiler = new DPFrontend();
    public static DPBackend deepProfilerBackend = new DPBackend();
    public static DPEditorSettings profilerEditorSettings = new DPEditorSettings();

    // The settings the profiler window edits, and the ones the game runs with; the window's edits
    // are put in force when the window lets them go (ActivateProfilerSetting).
    public static DeepProfilerAssist profilerAssist = new DeepProfilerAssist();
    public static DeepProfilerAssist buildSettings = new DeepProfilerAssist();
    /// <summary>
    /// Set by ActivateProfilerSetting and cleared by DeactivateProfilerSetting; starts true.
    /// </summary>
    public static bool profilerSettingActive = true;

    /// <summary>
    /// Filled by DeepProfilerSample.PingSource.
    /// </summary>
    public static DeepProfilerSample pingedSample;
    public static bool pingedSampleSelected;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RegListener(DeepProfilerAssist assist, Action<DeepProfilerAssist> listener)
    {
        // These are multicast delegates: registering the same listener twice calls it twice, and
        // each RemoveListener takes off one registration.
        assist.onChanged += listener;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RemoveListener(DeepProfilerAssist assist, Action<DeepProfilerAssist> listener)
    {
        assist.onChanged -= listener;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ActivateProfilerSetting()
    {
        // The window's settings apply their globals and are copied into buildSettings before
        // buildSettings' listeners are notified, so the listeners see the copied values.
        DeepProfiler.profilerAssist.settings.ApplyGlobals();
        DeepProfiler.buildSettings.settings.CopyFrom(DeepProfiler.profilerAssist.settings);
        DeepProfiler.profilerSettingActive = true;
        DeepProfiler.buildSettings.NotifyChanged();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeactivateProfilerSetting()
    {
        // Only the flag changes; buildSettings keep the values last copied into them.
        DeepProfiler.profilerSettingActive = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Swap<T>(T[] array, int i, int j)
    {
        T temp = array[i];
        array[i] = array[j];
        array[j] = temp;
    }

    // Exponential moving average: the average moved toward the sample by the weight.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float LossyAve(float sample, float average, float weight)
    {
        // Example: average 10, sample 20, weight 0.1 give 11; weight 1 returns the sample and
        // weight 0 returns the average.
        return average + (sample - average) * weight;
    }
}

/// <summary>
/// Holds, for one slot, the pool indices of open samples from the outermost at index 0 to the
/// innermost at cursor - 1. After Init or Reset every entry is -1.
/// </summary>
public struct DeepProfilerSampleStack
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init()
    {
        this.sampleIds = new int[MAX_STACK_LEN];
        Array.Fill(this.sampleIds, -1);
        this.cursor = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        // After this, Reset and any Begin on this stack throw until Init runs again.
        this.sampleIds = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
        Array.Fill(this.sampleIds, -1);
        this.cursor = 0;
    }

    public const int MAX_STACK_LEN = 32;
    public int[] sampleIds;
    public int cursor;     // 下一个准备入栈的位置
    public Pad128Byte padding;
}

/// <summary>
/// One timed sample: id is its own pool index, level is its stack depth when begun, and parentId is
/// the pool index of the enclosing sample, or -1.
/// </summary>
public struct DeepProfilerSample
{
    public int id;
    public int level;
    public int parentId;
    public DPEntry type;
    public long detail;
    public long startCounter;
    public long endCounter;

    public double duration
    {
        // Seconds: with a frequency of 10,000,000, a span of 2,500,000 ticks gives 0.25.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return (double)(this.endCounter - this.startCounter) / DeepProfiler.frequency; }
    }

    // Marks this sample as the one whose source the profiler points at.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PingSource(bool select)
    {
        // Assigning this copies the whole struct, so later writes to the pool entry do not reach
        // pingedSample.
        DeepProfiler.pingedSample = this;
        DeepProfiler.pingedSampleSelected = select;
    }
}
