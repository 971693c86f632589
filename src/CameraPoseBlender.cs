/*
 * Blends several source posers by weight. TransitionForward moves each source's progress in times
 * toward its entry in weights, and Calculate copies the pose, field of view and clip planes of the
 * source with the highest progress. A frame's change shows only after TransitionForward has run
 * before Calculate.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class CameraPoseBlender : CameraPoser
{
    // 参与融合的摄像机姿态
    public CameraPoser[] srcPosers;
    // 以该点为新环绕中心，若为空，则使用平均
    [Tooltip("若设置此项，位置/旋转融合将以该位置为环绕中心进行")]
    public Transform blendCenter;
    // 当前融合基准下标
    public int index;
    // 切换融合方式时的融合时间
    public float blendTime;
    // 切换融合方式时的融合曲线
    public AnimationCurve blendCurve;

    // 权重数组
    public float[] weights;
    // 时间数组
    public float[] times;
    /// <summary>
    /// Number of coming TransitionForward calls that set times straight to weights instead of
    /// easing; each such call lowers it by one until it reaches zero.
    /// </summary>
    public int immediateBlendFrames;
    // 融合推进：当前融合进度在融合时间内趋向各自的权重
    public void TransitionForward(float deltaTime)
    {
        if (weights == null)
        {
            return;
        }
        if (times == null || times.Length != weights.Length)
        {
            // A new or resized progress array starts every source at zero progress.
            times = new float[weights.Length];
        }
        // Progress per call, so a full 0 to 1 change takes blendTime seconds: blendTime 0.5 and
        // deltaTime 0.1 give a step of 0.2, so five calls. A zero or negative blendTime jumps in
        // one call.
        float step = (blendTime > 0f) ? (deltaTime / blendTime) : 1f;
        for (int i = 0; i < weights.Length; i++)
        {
            times[i] = (immediateBlendFrames > 0) ? weights[i] : Mathf.MoveTowards(times[i], weights[i], step);
        }
        if (immediateBlendFrames > 0)
        {
            immediateBlendFrames--;
        }
    }
    // 初始化
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Init()
    {
        // GameCamera.main must already be assigned, as GameCamera.Awake does, or this call has no
        // camera to write to.
        GameCamera.main.farClipPlane = 1000f;
        GameCamera.main.nearClipPlane = 0.1f;
    }
    // 逻辑帧刷新
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Calculate()
    {
        // The pose and lens of the source the blend leans to most (a blender among them blends first).
        if (srcPosers == null || weights == null)
            return;
        CameraPoser lead = null;
        float most = -1f;
        // Ties keep the lower index because the comparison is strict. Null sources are skipped,
        // and the loop stops at the shorter of the two arrays. Starting most at -1 lets a source
        // at zero progress still lead.
        for (int i = 0; i < srcPosers.Length && i < weights.Length; i++)
        {
            float w = (times != null && i < times.Length) ? times[i] : weights[i];
            if (srcPosers[i] != null && w > most)
            {
                lead = srcPosers[i];
                most = w;
            }
        }
        if (lead == null)
            return;
        if (lead is CameraPoseBlender)
            lead.Calculate();
        pose = lead.pose;
        fov = lead.fov;
        near = lead.near;
        far = lead.far;
    }
}
