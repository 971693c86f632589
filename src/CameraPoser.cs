using System;
using UnityEngine;
using static DeepProfiler;

public abstract class CameraPoser : MonoBehaviour
{
    public DebugKeyCode debugKey;
    public Transform _trans;
    public int updateOrder;
    public float fov;
    public float near;
    public float far;

    public Transform transform {
        get {
            return this._trans;
        }
    }

    public CameraPose cameraPose { get; set; }

    public virtual void Init()
    {
    }

    public virtual void Free()
    {
    }

    public abstract void Calculate();

    public static int Compare(CameraPoser l, CameraPoser r)
    {
        return l.updateOrder.CompareTo(r.updateOrder);
    }
}
