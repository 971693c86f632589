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

    // The pose this poser computes, in world space.
    [NonSerialized]
    public Pose pose = Pose.identity;

    // The posers' notes for the posers after them.
    [NonSerialized]
    public CameraPoserBlackBoard blackBoard = new CameraPoserBlackBoard();

    // The field of view wanted in space, and the one the context asks for now.
    public float fovSpaceXZ = 60f;
    [NonSerialized]
    public float fovContextWanted = 60f;

    // The camera the poser's transform carries, else the game camera.
    public Camera camera {
        get {
            Camera cam = (this._trans != null) ? this._trans.GetComponent<Camera>() : null;
            return (cam != null) ? cam : GameCamera.main;
        }
    }

    public float nearClip {
        get {
            return this.near;
        }
        set {
            this.near = value;
        }
    }

    public float farClip {
        get {
            return this.far;
        }
        set {
            this.far = value;
        }
    }

    public float fieldOfView {
        get {
            return this.fov;
        }
        set {
            this.fov = value;
        }
    }

    public Vector3 position {
        get {
            return this.pose.position;
        }
        set {
            this.pose.position = value;
        }
    }

    public Quaternion rotation {
        get {
            return this.pose.rotation;
        }
        set {
            this.pose.rotation = value;
        }
    }

    public Vector3 eulerAngles {
        get {
            return this.pose.rotation.eulerAngles;
        }
        set {
            this.pose.rotation = Quaternion.Euler(value);
        }
    }

    // The local pose is taken in the frame of the parent of the poser's transform (the world if it has none).
    public Pose parentPose {
        get {
            Transform parent = (this._trans != null) ? this._trans.parent : null;
            if (parent == null)
            {
                return Pose.identity;
            }
            return new Pose(parent.position, parent.rotation);
        }
    }

    public Vector3 localPosition {
        get {
            Pose frame = this.parentPose;
            return Quaternion.Inverse(frame.rotation) * (this.pose.position - frame.position);
        }
        set {
            Pose frame = this.parentPose;
            this.pose.position = frame.position + frame.rotation * value;
        }
    }

    public Quaternion localRotation {
        get {
            return Quaternion.Inverse(this.parentPose.rotation) * this.pose.rotation;
        }
        set {
            this.pose.rotation = this.parentPose.rotation * value;
        }
    }

    public Vector3 localEulerAngles {
        get {
            return this.localRotation.eulerAngles;
        }
        set {
            this.localRotation = Quaternion.Euler(value);
        }
    }

    // Puts the pose on the poser's transform, and the lens on the camera that it carries.
    public void ApplyPose()
    {
        if (this._trans == null)
        {
            return;
        }
        this._trans.position = this.pose.position;
        this._trans.rotation = this.pose.rotation;
        Camera cam = this._trans.GetComponent<Camera>();
        if (cam != null)
        {
            cam.fieldOfView = this.fov;
            cam.nearClipPlane = this.near;
            cam.farClipPlane = this.far;
        }
    }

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
