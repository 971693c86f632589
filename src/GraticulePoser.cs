/*
 * Holds the settings and state of a camera over a sphere of planetRadius. Calculate puts the local
 * position on that sphere along the local rotation's up axis, then sets the Euler angles to the
 * negated angles of the same rotation. ResetVars clears only weight.
 */
using System;
using UnityEngine;

public class GraticulePoser : CameraPoser
{
    /// <summary>
    /// Fixed altitude bounds of 0 and 5.
    /// </summary>
    public float altitudeMin { get { return 0f; } }
    public float altitudeMax { get { return 5f; } }

    [Range(-4f, 4f)]
    public float mouseRotateXSens;
    [Range(-4f, 4f)]
    public float mouseRotateYSens;
    [Range(0.005f, 1f)]
    public float damp;
    public float planetRadius;
    public float normalFov;

    [NonSerialized]
    public float weight;

    public float longitude;
    public float latitude;
    public float altitude;

    [NonSerialized]
    public float longitudeWanted;
    [NonSerialized]
    public float latitudeWanted;
    [NonSerialized]
    public float altitudeWanted;

    // 俯仰角随高度变化曲线
    public AnimationCurve pitchByAltCurve;

    public bool lockCursor;

    public void ResetVars()
    {
        weight = 0f;
    }

    public override void Init()
    {

    }
    public void SyncByTarget(Vector3 tar, Vector3 fwd)
    {

    }
    public void SetDefault()
    {

    }
    public void ToWanted()
    {

    }
    public override void Calculate()
    {
        // Identity rotation and a radius of 10 give a local position of (0, 10, 0).
        localPosition = planetRadius * (localRotation * Vector3.up);
        // Each Euler component is negated: a local rotation of (30, 0, 0) gives (-30, 0, 0).
        eulerAngles = -localRotation.eulerAngles;
    }
}
