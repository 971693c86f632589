/*
 * Holds the settings and state of an orbit camera around a planet. ResetVars returns weight to
 * zero and distWanted to distBegin.
 */
using System;
using UnityEngine;

public class PlanetPoser : CameraPoser
{
    public CameraPoser target;
    [Range(-4f, 4f)]
    public float mouseRotateXSens; // 鼠标x轴旋转灵敏度
    [Range(-4f, 4f)]
    public float mouseRotateYSens; // 鼠标y轴旋转灵敏度
    [Range(0.005f, 1f)]
    public float damp;
    public float planetRadius;
    public float distMin { get { return 16f; } }
    /// <summary>
    /// The distance bounds are 16 and 480 × 0.35 = 168.
    /// </summary>
    public float distMax { get { return 480f * 0.35f; } }
    [NonSerialized]
    public Quaternion rotationBegin;
    public float distBegin {
        get { return 320f; }
    }
    public float altMax {
        get { return 5f; }
    }
    public bool maxDistanceReached;
    public bool inNearView;
    [NonSerialized]
    public float weight;
    [NonSerialized]
    public float alt;
    [NonSerialized]
    public float dist;
    [NonSerialized]
    public float distWanted;

    [NonSerialized]
    public Quaternion rotation;
    [NonSerialized]
    public Quaternion rotationWanted;

    // 距离随姿态角度变化曲线
    public AnimationCurve altDistCurve;
    // 俯仰角随距离变化曲线
    public AnimationCurve pitchAltCurve;

    public float normalFov;
    public bool useGlobal;
    public bool lockCursor;

    public void ResetVars()
    {
        weight = 0.0f;
        // distWanted becomes 320.
        distWanted = distBegin;
    }

    public override void Init()
    {
         
    }
    public void ToWanted()
    {

    }
    public override void Calculate()
    {

    }
}
