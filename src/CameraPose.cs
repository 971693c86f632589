/*
 * Holds a camera's world pose and lens values (field of view, near and far clip) as one value
 * type. It can be built from raw values, a transform or a camera, and ApplyToCamera writes it back
 * to a camera. Constructors not given lens values fall back to 60 field of view with clip planes
 * 0.3 and 1000. Because it is a struct, each assignment copies it, so PutToClients gives each
 * client its own copy that later edits here do not reach.
 */
using UnityEngine;

public struct CameraPose
{
    public Pose pose;
    public float fov;
    public float near;
    public float far;

    /// <summary>
    /// Source read by TryAssignCamera; none of the constructors store it, so it stays null unless
    /// assigned directly.
    /// </summary>
    public Transform transform;

    public float fieldOfView {
        get {
            return this.fov;
        }
        set {
            this.fov = value;
        }
    }

    public float nearClipPlane {
        get {
            return this.near;
        }
        set {
            this.near = value;
        }
    }

    /// <summary>
    /// Refreshes the pose from transform and, when that object also has a Camera, the three lens
    /// values; without a Camera the old fov, near and far stay. It mutates this struct, so calling
    /// it on a copy changes only the copy.
    /// </summary>
    public void TryAssignCamera()
    {
        if (this.transform == null)
        {
            return;
        }
        this.pose = new Pose(this.transform.position, this.transform.rotation);
        Camera cam = this.transform.GetComponent<Camera>();
        if (cam != null)
        {
            this.fov = cam.fieldOfView;
            this.near = cam.nearClipPlane;
            this.far = cam.farClipPlane;
        }
    }

    /// <summary>
    /// With keepStack false the stack is cleared first, so afterwards it holds only this pose; each
    /// non-null client then gets a copy. A null stack or a null client array skips just that half.
    /// </summary>
    public void PutToClients(System.Collections.Generic.Stack<CameraPose> sendStack, CameraPoser[] clients, bool keepStack)
    {
        if (sendStack != null)
        {
            if (!keepStack)
            {
                sendStack.Clear();
            }
            sendStack.Push(this);
        }
        if (clients == null)
        {
            return;
        }
        foreach (CameraPoser client in clients)
        {
            if (client != null)
            {
                client.cameraPose = this;
            }
        }
    }

    /// <summary>
    /// Defaults shared by every constructor that omits lens values: fov 60, near 0.3, far 1000.
    /// </summary>
    public CameraPose(Pose pose)
    {
        this.pose = pose;
        this.fov = 60f;
        this.near = 0.3f;
        this.far = 1000f;
    }

    public CameraPose(Pose pose, float fov)
    {
        this.pose = pose;
        this.fov = fov;
        this.near = 0.3f;
        this.far = 1000f;
    }

    public CameraPose(Pose pose, float fov, float near, float far)
    {
        this.pose = pose;
        this.fov = fov;
        this.near = near;
        this.far = far;
    }

    public CameraPose(Vector3 pos)
    {
        this.pose = new Pose(pos, Quaternion.identity);
        this.fov = 60f;
        this.near = 0.3f;
        this.far = 1000f;
    }

    public CameraPose(Vector3 pos, Quaternion rot)
    {
        this.pose = new Pose(pos, rot);
        this.fov = 60f;
        this.near = 0.3f;
        this.far = 1000f;
    }

    public CameraPose(Vector3 pos, Quaternion rot, float fov)
    {
        this.pose = new Pose(pos, rot);
        this.fov = fov;
        this.near = 0.3f;
        this.far = 1000f;
    }

    public CameraPose(Vector3 pos, Quaternion rot, float fov, float near, float far)
    {
        this.pose = new Pose(pos, rot);
        this.fov = fov;
        this.near = near;
        this.far = far;
    }

    /// <summary>
    /// Copies the transform's world position and rotation as they are now; t is not stored, so
    /// later moves of t are not followed, and t must not be null.
    /// </summary>
    public CameraPose(Transform t)
    {
        this.pose = new Pose(t.position, t.rotation);
        this.fov = 60f;
        this.near = 0.3f;
        this.far = 1000f;
    }

    public CameraPose(Transform t, float fov)
    {
        this.pose = new Pose(t.position, t.rotation);
        this.fov = fov;
        this.near = 0.3f;
        this.far = 1000f;
    }

    public CameraPose(Transform t, float fov, float near, float far)
    {
        this.pose = new Pose(t.position, t.rotation);
        this.fov = fov;
        this.near = near;
        this.far = far;
    }

    /// <summary>
    /// Takes pose and all three lens values from the camera, which must not be null.
    /// </summary>
    public CameraPose(Camera cam)
    {
        this.pose = new Pose(cam.transform.position, cam.transform.rotation);
        this.fov = cam.fieldOfView;
        this.near = cam.nearClipPlane;
        this.far = cam.farClipPlane;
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

    /// <summary>
    /// Quaternion.Euler takes x, y, z, so pitch goes on x, yaw on y and roll on z;
    /// SetYawPitchRoll(90, 0, 0) turns forward from +Z to +X.
    /// </summary>
    public void SetYawPitchRoll(float yaw, float pitch, float roll)
    {
        this.pose.rotation = Quaternion.Euler(pitch, yaw, roll);
    }

    /// <summary>
    /// Each direction property rotates the matching unit axis by the pose rotation; with identity
    /// rotation forward is (0, 0, 1) and left is (-1, 0, 0).
    /// </summary>
    public Vector3 forward {
        get {
            return this.pose.rotation * Vector3.forward;
        }
    }

    public Vector3 right {
        get {
            return this.pose.rotation * Vector3.right;
        }
    }

    public Vector3 up {
        get {
            return this.pose.rotation * Vector3.up;
        }
    }

    public Vector3 back {
        get {
            return this.pose.rotation * Vector3.back;
        }
    }

    public Vector3 left {
        get {
            return this.pose.rotation * Vector3.left;
        }
    }

    public Vector3 down {
        get {
            return this.pose.rotation * Vector3.down;
        }
    }

    /// <summary>
    /// Starts at the pose position and points along forward; the direction is unit length because a
    /// rotation keeps lengths.
    /// </summary>
    public Ray ray {
        get {
            return new Ray(this.pose.position, this.pose.rotation * Vector3.forward);
        }
    }

    /// <summary>
    /// A null camera is ignored; otherwise position, rotation and all three lens values are
    /// written.
    /// </summary>
    public void ApplyToCamera(Camera cam)
    {
        if (cam == null)
        {
            return;
        }
        cam.transform.position = this.pose.position;
        cam.transform.rotation = this.pose.rotation;
        cam.fieldOfView = this.fov;
        cam.nearClipPlane = this.near;
        cam.farClipPlane = this.far;
    }

    /// <summary>
    /// Position and field of view blend linearly and rotation through Quaternion.Lerp, while near
    /// and far are copied from _from. These Unity lerps clamp t to 0..1: fov 60 to 90 at t 0.5
    /// gives 75, and t 2 gives _to's position and fov.
    /// </summary>
    public static CameraPose Lerp(CameraPose _from, CameraPose _to, float t)
    {
        return new CameraPose
        {
            pose = new Pose(Vector3.Lerp(_from.pose.position, _to.pose.position, t), Quaternion.Lerp(_from.pose.rotation, _to.pose.rotation, t)),
            fov = Mathf.Lerp(_from.fov, _to.fov, t),
            near = _from.near,
            far = _from.far
        };
    }

    /// <summary>
    /// Origin, identity rotation and the default lens of the position-and-rotation constructor.
    /// </summary>
    public static CameraPose identity {
        get {
            return new CameraPose(Vector3.zero, Quaternion.identity);
        }
    }
}
