/*
 * Brackets Update and LateUpdate with main-thread profiler samples: the early script (order
 * -32000) opens them before other scripts run, and the late script (order 32000) closes them
 * afterwards.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Runtime.CompilerServices;
using static DeepProfiler;

[DefaultExecutionOrder(-32000)]
public class DeepProfilerEarlyScript : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        DeepProfiler.BeginSample(DPEntry.Update, -1, -2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        DeepProfiler.BeginSample(DPEntry.LateUpdate, -1, -2);
    }
}

[DefaultExecutionOrder(32000)]
public class DeepProfilerLateScript : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPreCull()
    {
        DeepProfiler.EndSample(DPEntry.PreCull, -1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPostRender()
    {
        DeepProfiler.EndSample(DPEntry.PostRender, -1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        // The sample is closed before FrameResetLite zeroes the stack depth, and FrameStart then
        // calls FrameEnd, which raises engineFrame from 0 to 1.
        DeepProfiler.EndSample(DPEntry.Update, -1);
        DeepProfiler.FrameResetLite();
        DeepProfiler.FrameStart();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        DeepProfiler.EndSample(DPEntry.LateUpdate, -1);
    }
}
