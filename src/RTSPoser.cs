using System;
using UnityEngine;
using System.Runtime.CompilerServices;

// RTS摄像机姿态控制器
public class RTSPoser : CameraPoser
{
    public CameraPoser target;   // RTS摄像机环绕目标
    [Range(-4f, 4f)]
    public float mouseRotateXSens; // 鼠标x轴旋转灵敏度
    [Range(-4f, 4f)]
    public float mouseRotateYSens; // 鼠标y轴旋转灵敏度
    public float distMin;                       // 距离下限
    public float distMax;                       // 距离上限
    [Range(0.005f, 1f)]
    public float damp;                       // 姿态更新阻尼
    public float normalFov;
    // 俯仰角俯仰范围
    public AnimationCurve pitchMinCurve;     // 俯仰角范围下限
    public AnimationCurve pitchMaxCurve;    // 俯仰角范围上限
    public AnimationCurve fovPitchCurve;   // 俯仰角联动视场角
    [Range(-180f, 180f)]
    public float yawBegin;              // 初始偏航角
    [Range(0f, 1f)]
    public float pitchCoefBegin;  // 俯仰角在初始俯仰区间中的初始位置
    [Range(0f, 1f)]
    public float distCoefBegin;  // 距离在初始距离区间中的初始位置

    [NonSerialized]
    public float weight;                        // 权重
    [NonSerialized]
    public float yaw;                           // 偏航角
    [NonSerialized]
    public float pitch;                         // 俯仰角
    [NonSerialized]
    public float dist;                          // 距离

    [NonSerialized]
    public float yawWanted;                     // 目标偏航角
    public float pitchCoef;    // 当前使用归一化的俯仰角
    public float distCoef;    // 当前使用归一化的距离
    public float pitchCoefWanted;     // 目标归一化的俯仰角
    public float distCoefWanted;     // 目标归一化的距离
    public bool useGlobal;
    public bool lockCursor;
    public bool disableDist;
    // 摄像机相对目标的高度
    public float altitude
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => dist * Mathf.Sin(pitch * Mathf.Deg2Rad);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ResetVars()
    {
        weight = 0f;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Sync()
    {
        // The orbit starts at the game camera's general yaw, pitch and distance.
        yaw = yawWanted = GameCamera.instance.generalYaw;
        pitch = GameCamera.instance.generalPitch;
        dist = GameCamera.instance.generalDist;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Init()
    {

    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ToWanted()
    {

    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Calculate()
    {
        // The camera orbits its target at its yaw and pitch in the target's frame, the distance away, looking at it.
        if (target == null)
            return;
        Quaternion rot = target.rotation * Quaternion.Euler(pitch, yaw, 0f);
        rotation = rot;
        position = target.position - rot * Vector3.forward * dist;
        fieldOfView = normalFov;
    }
}
