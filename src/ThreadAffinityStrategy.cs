/*
 * Describes how the main thread and worker threads are pinned to processors, and turns those
 * choices into ThreadAffinityMask values taken from a CpuTopology. The struct holds public choices
 * for hybrid and for plain processors, plus the Mix values that mask calculation actually uses;
 * the Mix enums carry the same numbers as both other families, with aliases for the plain names.
 * GetAffinityMask must be called for thread ordinal 0 first: that call computes the main thread's
 * mask and stores it in a static array, which later ordinals pass on as the main mask to exclude.
 * ToHydrid and ToNormal convert between the plain and hybrid families.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using UnityEngine;

[Serializable]
public struct ThreadAffinityStrategy {
	#region enums
	public enum EMainThreadStrategy {
        Custom = 0,

        FirstCoreDedicated = 11, First2CoreDedicated = 12, LastCoreDedicated = 21,
        FirstCoreShared = 31, First2CoreShared = 32, LastCoreShared = 41,
        AutoCoreShared = 50,
    }
    public enum EMainThreadStrategyHybrid {
        Custom = 0,

        SinglePCoreDedicated = 11, DualPCoreDedicated = 12,
        SingleECoreDedicated = 21, DualECoreDedicated = 22,

        AutoECoreDedicated = 20,
        SinglePCoreShared = 31, DualPCoreShared = 32,
        AutoPCoreShared = 30,

        SingleECoreShared = 41,

        AutoECoreShared = 40,

        AutoCoreShared = 50,
    }
    /// <summary>
    /// Aliased members share one value, so FirstCoreDedicated and SinglePCoreDedicated are the same
    /// constant and land in the same switch case; a plain or hybrid value cast to this enum by
    /// number keeps its case.
    /// </summary>
    public enum EMainThreadStrategyMix {
        Custom = 0,

        SinglePCoreDedicated = 11, FirstCoreDedicated = 11, DualPCoreDedicated = 12, First2CoreDedicated = 12,
        SingleECoreDedicated = 21, LastCoreDedicated = 21, DualECoreDedicated = 22, Last2CoreDedicated = 22,

        AutoECoreDedicated = 20,
        SinglePCoreShared = 31, FirstCoreShared = 31, DualPCoreShared = 32, First2CoreShared = 32,
        AutoPCoreShared = 30,

        SingleECoreShared = 41, LastCoreShared = 41,

        AutoECoreShared = 40,

        AutoCoreShared = 50,
    }

    public enum EWorkerThreadStrategy {
        Custom = 0,

        AutoCore = 1, AutoCoreSkipLast = 2,
        EachPerCore = 11, EachPerCoreSkipLast = 12,
        EachPerProcessor = 21, EachPerProcessorSkipLast = 22,
    }
    public enum EWorkerThreadStrategyHybrid {
        Custom = 0,

        AutoCore = 1, AutoPCore = 3,
        EachPerCore = 11, EachPerCoreSkipLast = 12,
        EachPerPCore = 13, EachPerPCoreOr2xECores = 15,
        EachPerProcessor = 21, EachPerProcessorSkipLast = 22,
    }
    /// <summary>
    /// Values line up by number with both worker families; EachPerPCoreOr2ECores matches the hybrid
    /// EachPerPCoreOr2xECores, both 15.
    /// </summary>
    public enum EWorkerThreadStrategyMix {
        Custom = 0,

        AutoCore = 1, AutoCoreSkipLast = 2, AutoPCore = 3,
        EachPerCore = 11, EachPerCoreSkipLast = 12, EachPerPCore = 13, EachPerPCoreOr2ECores = 15,
        EachPerProcessor = 21, EachPerProcessorSkipLast = 22,
    }
	#endregion

    public EMainThreadStrategy mainThreadStrategy;
    public EWorkerThreadStrategy workerThreadStrategy;

    public EMainThreadStrategyHybrid mainThreadStrategyHybrid;
    public EWorkerThreadStrategyHybrid workerThreadStrategyHybrid;

    /// <summary>
    /// Backing fields of the three Used properties below; these, not the public fields, drive
    /// GetAffinityMask.
    /// </summary>
    private EMainThreadStrategyMix ll;
    private EWorkerThreadStrategyMix lm;
    private bool ln;

    /// <summary>
    /// Only the hybrid choices are set; the plain choices and both Used values stay 0, which is
    /// Custom in every family. hybridArchitectureUsed is true when the first and last entries of
    /// ThreadAffinitySystem.PerfLogic differ.
    /// </summary>
    public static ThreadAffinityStrategy Default { [MethodImpl(MethodImplOptions.NoInlining)] get => new() { mainThreadStrategyHybrid = EMainThreadStrategyHybrid.AutoCoreShared, workerThreadStrategyHybrid = EWorkerThreadStrategyHybrid.AutoCore, hybridArchitectureUsed = ThreadAffinitySystem.PerfLogic[0] != ThreadAffinitySystem.PerfLogic[ThreadAffinitySystem.PerfLogic.Length - 1] }; }
    /// <summary>
    /// Same as Default, but with both hybrid choices set to Custom.
    /// </summary>
    public static ThreadAffinityStrategy Custom { [MethodImpl(MethodImplOptions.NoInlining)] get => new() { mainThreadStrategyHybrid = EMainThreadStrategyHybrid.Custom, workerThreadStrategyHybrid = EWorkerThreadStrategyHybrid.Custom, hybridArchitectureUsed = ThreadAffinitySystem.PerfLogic[0] != ThreadAffinitySystem.PerfLogic[ThreadAffinitySystem.PerfLogic.Length - 1] }; }
    public static ThreadAffinityStrategy Auto { [MethodImpl(MethodImplOptions.NoInlining)] get => Default; }

    public EMainThreadStrategyMix mainThreadStrategyUsed { [MethodImpl(MethodImplOptions.NoInlining)] readonly get { return ll; } [MethodImpl(MethodImplOptions.NoInlining)] set { ll = value; } }
    public EWorkerThreadStrategyMix workerThreadStrategyUsed { [MethodImpl(MethodImplOptions.NoInlining)] readonly get { return lm; } [MethodImpl(MethodImplOptions.NoInlining)] set { lm = value; } }
    public bool hybridArchitectureUsed { [MethodImpl(MethodImplOptions.NoInlining)] readonly get { return ln; } [MethodImpl(MethodImplOptions.NoInlining)] set { ln = value; } }
}
public static class ThreadAffinityStrategyUtils {
    public enum CoreType { Any, PCore, ECore }
    public enum CoreSelect { Auto, Single, Dual }
    public enum RoundRobinType { Each, EachP, P1E2 }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the hybrid choice is tested when hybridArchitectureUsed
    /// is set and the plain choice otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static bool IsMainThreadCustom(this ThreadAffinityStrategy strategy, CpuTopology cpuTopology) { return strategy.hybridArchitectureUsed && strategy.mainThreadStrategyHybrid == ThreadAffinityStrategy.EMainThreadStrategyHybrid.Custom || !strategy.hybridArchitectureUsed && strategy.mainThreadStrategy == ThreadAffinityStrategy.EMainThreadStrategy.Custom; }
    [MethodImpl(MethodImplOptions.NoInlining)] public static bool IsWorkerThreadCustom(this ThreadAffinityStrategy strategy, CpuTopology cpuTopology) { return strategy.hybridArchitectureUsed && strategy.workerThreadStrategyHybrid == ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.Custom || !strategy.hybridArchitectureUsed && strategy.workerThreadStrategy == ThreadAffinityStrategy.EWorkerThreadStrategy.Custom; }

    /// <summary>
    /// Static and shared by every caller: holds the main-thread mask from the last ordinal-0 call,
    /// or is null before any such call.
    /// </summary>
    public static ThreadAffinityMask[] _tmp_rr_masks;
    /// <summary>
    /// Ordinal 0 is the main thread: its mask comes from mainThreadStrategyUsed and is cached, with
    /// the same result whichever way hybridArchitectureUsed is set. Any other ordinal gets a worker
    /// mask from workerThreadStrategyUsed, with the cached main mask as the one to exclude, or an
    /// empty default mask if ordinal 0 has not been requested yet.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ThreadAffinityMask GetAffinityMask(this ThreadAffinityStrategy strategy, CpuTopology cpuTopology, int threadOrdinal) {
		if (strategy.hybridArchitectureUsed && threadOrdinal == 0) {
			_tmp_rr_masks = new ThreadAffinityMask[] { CalculateMainThreadMask(strategy.mainThreadStrategyUsed, cpuTopology) };
            return _tmp_rr_masks[0];
        } else if (!strategy.hybridArchitectureUsed && threadOrdinal == 0) {
            return (_tmp_rr_masks = new ThreadAffinityMask[] { CalculateMainThreadMask(strategy.mainThreadStrategyUsed, cpuTopology) })[0];
        } else {
			return CalculateWorkerThreadMask(strategy.workerThreadStrategyUsed, cpuTopology, _tmp_rr_masks != null && _tmp_rr_masks.Length > 0 ? _tmp_rr_masks[0] : default, default, threadOrdinal);
        }
    }

    /// <summary>
    /// Dedicated choices take cores from the end of t.pCore or t.eCore, shared ones from the start;
    /// each picked core index is looked up in t.coreInfo, and dual choices OR two cores together.
    /// Dual choices need at least two entries in the array and single ones at least one, or
    /// indexing throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ThreadAffinityMask CalculateMainThreadMask(ThreadAffinityStrategy.EMainThreadStrategyMix s, CpuTopology t) {
        switch (s) {
            // PCore
            case ThreadAffinityStrategy.EMainThreadStrategyMix.SinglePCoreDedicated: return t.coreInfo[t.pCore[t.pCore.Length - 1]];
            case ThreadAffinityStrategy.EMainThreadStrategyMix.DualPCoreDedicated: return Or(t.coreInfo[t.pCore[t.pCore.Length - 1]], t.coreInfo[t.pCore[t.pCore.Length - 2]]);
            // ECore
            case ThreadAffinityStrategy.EMainThreadStrategyMix.SingleECoreDedicated: return t.coreInfo[t.eCore[t.eCore.Length - 1]];
            case ThreadAffinityStrategy.EMainThreadStrategyMix.DualECoreDedicated: return Or(t.coreInfo[t.eCore[t.eCore.Length - 1]], t.coreInfo[t.eCore[t.eCore.Length - 2]]);
            // PCore First
            case ThreadAffinityStrategy.EMainThreadStrategyMix.SinglePCoreShared: return t.coreInfo[t.pCore[0]];
            case ThreadAffinityStrategy.EMainThreadStrategyMix.DualPCoreShared: return Or(t.coreInfo[t.pCore[0]], t.coreInfo[t.pCore[1]]);
            // ECore First
            case ThreadAffinityStrategy.EMainThreadStrategyMix.SingleECoreShared: return t.coreInfo[t.eCore[0]];

            // Auto
            case ThreadAffinityStrategy.EMainThreadStrategyMix.AutoECoreDedicated: return t.coreInfo[t.eCore[t.eCore.Length - 1]];
            // Gives the same pair as DualPCoreShared: the first two P-cores.
            case ThreadAffinityStrategy.EMainThreadStrategyMix.AutoPCoreShared: return Or(t.coreInfo[t.pCore[0]], t.coreInfo[t.pCore[1]]);
            case ThreadAffinityStrategy.EMainThreadStrategyMix.AutoECoreShared: return t.coreInfo[t.eCore[0]];
            // Custom has no mask of its own here and falls back to every processor of group 0,
            // like AutoCoreShared.
            case ThreadAffinityStrategy.EMainThreadStrategyMix.Custom:
            case ThreadAffinityStrategy.EMainThreadStrategyMix.AutoCoreShared:
                return ThreadAffinityMask.Full(0, ThreadAffinitySystem.ProcessorCountPerGroup[0]);

            // Default return All Cores
            default:
                // Every named Mix value has a case above, so only numbers outside the enum reach
                // here; they are logged and get every processor of group 0.
                UnityEngine.Debug.LogError("Failed to find strategy");
                return ThreadAffinityMask.Full(0, ThreadAffinitySystem.ProcessorCountPerGroup[0]);
		}
    }
    /// <summary>
    /// Core-based choices go through GetRoundRobinCores, and processor-based ones through
    /// GetRoundRobinProcessors over group 0's processor count. mainDedicated is passed on as an
    /// extra exclusion mask, and GetAffinityMask always hands it an empty one. Custom, AutoCore and
    /// AutoCoreSkipLast all take the default Each path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ThreadAffinityMask CalculateWorkerThreadMask(ThreadAffinityStrategy.EWorkerThreadStrategyMix s, CpuTopology t, ThreadAffinityMask mainMask, ThreadAffinityMask mainDedicated, int ordinal) {
        switch (s) {
            // Cores
            case ThreadAffinityStrategy.EWorkerThreadStrategyMix.EachPerCore: return t.GetRoundRobinCores(RoundRobinType.Each, mainMask, mainDedicated, ordinal);
            case ThreadAffinityStrategy.EWorkerThreadStrategyMix.EachPerPCore: return t.GetRoundRobinCores(RoundRobinType.EachP, mainMask, mainDedicated, ordinal);
            // Cores Skip Last
            case ThreadAffinityStrategy.EWorkerThreadStrategyMix.EachPerCoreSkipLast: return t.GetRoundRobinCores(RoundRobinType.Each, mainMask, mainDedicated, ordinal);
			// Procs
			case ThreadAffinityStrategy.EWorkerThreadStrategyMix.EachPerPCoreOr2ECores: return t.GetRoundRobinCores(RoundRobinType.P1E2, mainMask, mainDedicated, ordinal);
			// Each ordinal starts its search at its own processor, e.g. ordinal 3 tries processor
			// 3 first.
			case ThreadAffinityStrategy.EWorkerThreadStrategyMix.EachPerProcessor: return GetRoundRobinProcessors(ThreadAffinitySystem.ProcessorCountPerGroup[0], mainMask, mainDedicated, ordinal);
			// Procs Skip Last
			case ThreadAffinityStrategy.EWorkerThreadStrategyMix.EachPerProcessorSkipLast: return GetRoundRobinProcessors(ThreadAffinitySystem.ProcessorCountPerGroup[0], mainMask, mainDedicated, ordinal);

			// Auto
			case ThreadAffinityStrategy.EWorkerThreadStrategyMix.AutoPCore: return t.GetRoundRobinCores(RoundRobinType.EachP, mainMask, mainDedicated, ordinal);
            case ThreadAffinityStrategy.EWorkerThreadStrategyMix.AutoCoreSkipLast:
            case ThreadAffinityStrategy.EWorkerThreadStrategyMix.AutoCore:
            default:
                return t.GetRoundRobinCores(RoundRobinType.Each, mainMask, mainDedicated, ordinal);
        }
    }

    /// <summary>
    /// Every plain main value has a case, so the throw is reached only by numbers outside
    /// EMainThreadStrategy; the LastCore choices map to E-core choices.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static ThreadAffinityStrategy.EMainThreadStrategyHybrid ToHydrid(this ThreadAffinityStrategy.EMainThreadStrategy normal) {
            switch (normal) {
                case ThreadAffinityStrategy.EMainThreadStrategy.FirstCoreDedicated: return ThreadAffinityStrategy.EMainThreadStrategyHybrid.SinglePCoreDedicated;
                case ThreadAffinityStrategy.EMainThreadStrategy.First2CoreDedicated: return ThreadAffinityStrategy.EMainThreadStrategyHybrid.DualPCoreDedicated;
                case ThreadAffinityStrategy.EMainThreadStrategy.LastCoreDedicated: return ThreadAffinityStrategy.EMainThreadStrategyHybrid.SingleECoreDedicated;

                case ThreadAffinityStrategy.EMainThreadStrategy.FirstCoreShared: return ThreadAffinityStrategy.EMainThreadStrategyHybrid.SinglePCoreShared;
                case ThreadAffinityStrategy.EMainThreadStrategy.First2CoreShared: return ThreadAffinityStrategy.EMainThreadStrategyHybrid.DualPCoreShared;
                case ThreadAffinityStrategy.EMainThreadStrategy.LastCoreShared: return ThreadAffinityStrategy.EMainThreadStrategyHybrid.SingleECoreShared;
                case ThreadAffinityStrategy.EMainThreadStrategy.AutoCoreShared: return ThreadAffinityStrategy.EMainThreadStrategyHybrid.AutoCoreShared;
                case ThreadAffinityStrategy.EMainThreadStrategy.Custom: return ThreadAffinityStrategy.EMainThreadStrategyHybrid.Custom;
            }
            throw new ArgumentException("Wrong value in switch");
        }
    /// <summary>
    /// AutoCoreSkipLast becomes EachPerCoreSkipLast, so converting back with ToNormal yields
    /// EachPerCoreSkipLast rather than AutoCoreSkipLast.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static ThreadAffinityStrategy.EWorkerThreadStrategyHybrid ToHydrid(this ThreadAffinityStrategy.EWorkerThreadStrategy normal) {
            switch (normal) {
                case ThreadAffinityStrategy.EWorkerThreadStrategy.Custom: return ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.Custom;
                case ThreadAffinityStrategy.EWorkerThreadStrategy.AutoCore: return ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.AutoCore;
                case ThreadAffinityStrategy.EWorkerThreadStrategy.AutoCoreSkipLast: return ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerCoreSkipLast;

                case ThreadAffinityStrategy.EWorkerThreadStrategy.EachPerCore: return ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerCore;
                case ThreadAffinityStrategy.EWorkerThreadStrategy.EachPerCoreSkipLast: return ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerCoreSkipLast;

                case ThreadAffinityStrategy.EWorkerThreadStrategy.EachPerProcessor: return ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerProcessor;
                case ThreadAffinityStrategy.EWorkerThreadStrategy.EachPerProcessorSkipLast: return ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerProcessorSkipLast;
            }
            throw new ArgumentException("Wrong value in switch");
        }
    /// <summary>
    /// Hybrid values with no plain counterpart throw ArgumentException: DualECoreDedicated,
    /// AutoECoreDedicated, AutoPCoreShared and AutoECoreShared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static ThreadAffinityStrategy.EMainThreadStrategy ToNormal(this ThreadAffinityStrategy.EMainThreadStrategyHybrid hybrid) {
            switch (hybrid) {
                case ThreadAffinityStrategy.EMainThreadStrategyHybrid.SinglePCoreDedicated: return ThreadAffinityStrategy.EMainThreadStrategy.FirstCoreDedicated;
                case ThreadAffinityStrategy.EMainThreadStrategyHybrid.DualPCoreDedicated: return ThreadAffinityStrategy.EMainThreadStrategy.First2CoreDedicated;
                case ThreadAffinityStrategy.EMainThreadStrategyHybrid.SingleECoreDedicated: return ThreadAffinityStrategy.EMainThreadStrategy.LastCoreDedicated;

                case ThreadAffinityStrategy.EMainThreadStrategyHybrid.SinglePCoreShared: return ThreadAffinityStrategy.EMainThreadStrategy.FirstCoreShared;
                case ThreadAffinityStrategy.EMainThreadStrategyHybrid.DualPCoreShared: return ThreadAffinityStrategy.EMainThreadStrategy.First2CoreShared;
                case ThreadAffinityStrategy.EMainThreadStrategyHybrid.SingleECoreShared: return ThreadAffinityStrategy.EMainThreadStrategy.LastCoreShared;
                case ThreadAffinityStrategy.EMainThreadStrategyHybrid.AutoCoreShared: return ThreadAffinityStrategy.EMainThreadStrategy.AutoCoreShared;
                case ThreadAffinityStrategy.EMainThreadStrategyHybrid.Custom: return ThreadAffinityStrategy.EMainThreadStrategy.Custom;
            }
            throw new ArgumentException("Wrong value in switch");
        }
    /// <summary>
    /// AutoPCore, EachPerPCore and EachPerPCoreOr2xECores have no plain counterpart and throw
    /// ArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static ThreadAffinityStrategy.EWorkerThreadStrategy ToNormal(this ThreadAffinityStrategy.EWorkerThreadStrategyHybrid hybrid) {
            switch (hybrid) {
                case ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.Custom: return ThreadAffinityStrategy.EWorkerThreadStrategy.Custom;
                case ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.AutoCore: return ThreadAffinityStrategy.EWorkerThreadStrategy.AutoCore;

                case ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerCore: return ThreadAffinityStrategy.EWorkerThreadStrategy.EachPerCore;
                case ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerCoreSkipLast: return ThreadAffinityStrategy.EWorkerThreadStrategy.EachPerCoreSkipLast;

                case ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerProcessor: return ThreadAffinityStrategy.EWorkerThreadStrategy.EachPerProcessor;
                case ThreadAffinityStrategy.EWorkerThreadStrategyHybrid.EachPerProcessorSkipLast: return ThreadAffinityStrategy.EWorkerThreadStrategy.EachPerProcessorSkipLast;
            }
            throw new ArgumentException("Wrong value in switch");
        }

    /// <summary>
    /// For PCore or ECore with Auto, starts from None and ORs in the coreInfo mask of each core
    /// whose index bit is not set in dedicated; if every core is skipped, the result is still None.
    /// Single and Dual take the last one or two cores of that type and do not look at dedicated.
    /// CoreType.Any skips the first switch: Auto gives every processor of group 0, Single gives the
    /// last P-core, and Dual gives coreInfo entries 0 and 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ThreadAffinityMask GetFilteredCores(this CpuTopology t, CoreType type, CoreSelect sel, ThreadAffinityMask dedicated) {
        switch (type) {
            case CoreType.PCore: {
                    switch (sel) {
                        case CoreSelect.Auto: {
                                int[] pCores = t.pCore;
                                ThreadAffinityMask mask = ThreadAffinityMask.None;

                                for (int i = 0; i < pCores.Length; i++)
                                    if (!dedicated.Contains(pCores[i]))
                                        mask.Add(t.coreInfo[pCores[i]]);

                                return mask;
                            }
                        case CoreSelect.Single: return t.coreInfo[t.pCore[t.pCore.Length - 1]];
                        case CoreSelect.Dual: return Or(t.coreInfo[t.pCore[t.pCore.Length - 1]], t.coreInfo[t.pCore[t.pCore.Length - 2]]);
                    }
                    break;
                }
            case CoreType.ECore: {
                    switch (sel) {
                        case CoreSelect.Auto: {
                                int[] eCores = t.eCore;
                                ThreadAffinityMask mask = ThreadAffinityMask.None;

                                for (int i = 0; i < eCores.Length; i++)
                                    if (!dedicated.Contains(eCores[i]))
                                        mask.Add(t.coreInfo[eCores[i]]);

                                return mask;
                            }
                        case CoreSelect.Single: return t.coreInfo[t.eCore[t.eCore.Length - 1]];
                        case CoreSelect.Dual: return Or(t.coreInfo[t.eCore[t.eCore.Length - 1]], t.coreInfo[t.eCore[t.eCore.Length - 2]]);
                    }
                    break;
                }
        }
        switch (sel) {
            case CoreSelect.Auto: return ThreadAffinityMask.Full(0, ThreadAffinitySystem.ProcessorCountPerGroup[0]);
            case CoreSelect.Single: return t.coreInfo[t.pCore[t.pCore.Length - 1]];
            case CoreSelect.Dual: return Or(t.coreInfo[0], t.coreInfo[1]);
        }
        return ThreadAffinityMask.Full(0, ThreadAffinitySystem.ProcessorCountPerGroup[0]);
    }
    /// <summary>
    /// Each leaves out no processors, because GetFilteredCores with CoreType.Any and Auto returns
    /// every processor of group 0. EachP gives the P-cores not excluded by the main or dedicated
    /// masks. P1E2 joins the last P-core with the last two E-cores. Any other value throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ThreadAffinityMask GetRoundRobinCores(this CpuTopology t, RoundRobinType rr, ThreadAffinityMask mainMask, ThreadAffinityMask dedicated, int ordinal) {
        switch (rr) {
            case RoundRobinType.Each: return t.GetFilteredCores(CoreType.Any, CoreSelect.Auto, Or(dedicated, mainMask));
            case RoundRobinType.EachP: return t.GetFilteredCores(CoreType.PCore, CoreSelect.Auto, Or(dedicated, mainMask));
            case RoundRobinType.P1E2: return Or(t.GetFilteredCores(CoreType.PCore, CoreSelect.Single, Or(dedicated, mainMask)), t.GetFilteredCores(CoreType.ECore, CoreSelect.Dual, dedicated));
        }
        throw new ArgumentException();
    }
    /// <summary>
    /// The first pass starts at processor ordinal, wraps modulo maxProcessorCount, and returns the
    /// first single-processor mask that is in neither mainMask nor dedicated. Example: with 8
    /// processors, ordinal 3 and main bits 3 and 4, it returns processor 5. If all are taken, a
    /// second pass avoids only dedicated; if that fails too, or maxProcessorCount is 0,
    /// ArgumentException is thrown. Results are always in group 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ThreadAffinityMask GetRoundRobinProcessors(int maxProcessorCount, ThreadAffinityMask mainMask, ThreadAffinityMask dedicated, int ordinal) {
        for (int i = ordinal; i < maxProcessorCount + ordinal; i++) {
            ulong c = ((1ul << (i % maxProcessorCount)));
            ThreadAffinityMask n = (ThreadAffinityMask)(c);
            if (!n.Intersects(Or(mainMask, dedicated)))
                return (ThreadAffinityMask)c;
        }
        for (int i = ordinal; i < maxProcessorCount + ordinal; i++) {
            ulong c = ((1ul << (i % maxProcessorCount)));
            if (!((ThreadAffinityMask)c).Intersects(dedicated))
                return (ThreadAffinityMask)c;
        }
        throw new ArgumentException();
    }

    /// <summary>
    /// a is a copy of the caller's struct, so Add changes only the copy; the result keeps a's
    /// group.
    /// </summary>
    private static ThreadAffinityMask Or(ThreadAffinityMask a, ThreadAffinityMask b) {
        a.Add(b);
        return a;
    }
}
