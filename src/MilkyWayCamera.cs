/*
 * Orbit camera for the galaxy view. Init derives distance limits and a start direction from
 * MilkyWayData. Each _LateUpdate takes the focus from GalacticScaleManager, applies input in
 * CameraControl, then cruise motion in MoveCircularly, then measures angleToFocus.
 * RefreshCameraPose always sets camPos to length 200. OnEnable and OnDisable set and clear the
 * static instance.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public class MilkyWayCamera : MonoBehaviour
{
    public MilkyWayData milkyWayData;
    public Camera cam;

    // Camera position and focus
    public VectorLF3 camPos;
    /// <summary>
    /// Scales IsNearTarget and ForceToLookAt through its square.
    /// </summary>
    public float rangeRadius;
    public bool isMoving;
    public bool isRenderStar;
    public bool isRenderNebula;
    public VectorLF3 focusPos;
    public VectorLF3 focusPosWanted;
    public float mousePanSen;
    public float defaultPanSpeed;
    public float defaultMousePanSpeed;
    public float maxPanSpeedMultiplier;
    public float maxMousePanSpeedMultiplier;
    public float realMousePanSpeed;
    public float panDamping;

    // Camera rotation
    public Quaternion camRot;
    public float pitch;
    public float yaw;
    public float pitchWanted;
    public float yawWanted;
    public float pitchSen;
    public float yawSen;
    public float pitchMax;
    public float pitchMin;
    public float rotDamping;
    public float cruiseAngularVelocity;
    public float cruiseDamping;
    public float realRotDamping;

    // Camera distance
    public double distWanted;
    public double distMin;
    public float distMax;
    public double dist;
    public float distDamping;
    
    public float sqrRangeRadius
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => rangeRadius * rangeRadius;
    }

    public bool allowInput;
    public bool keepPosition;
    public bool isCruising;
    public bool isNearTarget;

    public float pressDelay;

    public float angleXZ;
    public float angleToFocus;
    
    static MilkyWayCamera _instance;
    public static MilkyWayCamera instance
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => _instance;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => _instance = value;
    }

    static Action postRenderHandler;
    public static event Action onPostRender
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        add { postRenderHandler += value; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        remove { postRenderHandler -= value; }
    }
    /// <summary>
    /// Static, so the last Init sets it for all instances.
    /// </summary>
    public static VectorLF3 initDir;

    #region Unity routines

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnEnable()
    {
        instance = this;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnDisable()
    {
        instance = null;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Init(MilkyWayData data)
    {
        this.milkyWayData = data;
        // The first term is always 14. With data.HI0_1048576_radius at 30, the second term is 80,
        // and num becomes max(14, 80) × 0.25 = 20.
        float num = (int)(387f - 387f + 7f) * 2f;
        float num2 = (data.HI0_1048576_radius + 10f) * 2f;
        num = Mathf.Max(num, num2) * 0.25f;
        num2 = num + 5f;
        double num3 = (double)(data.HPRsq0_1048576 * 2f);
        double num4 = Math.Sqrt((double)num * (double)num + num3 * num3);
        num3 = Math.Sqrt(num * num + num3 * num3);
        // Continuing with data.HPRsq0_1048576 at 0: the root is 20, and 20 / 70 × 5.333 gives a
        // distWanted of about 1.52.
        num3 = num3 / 70.0 * 4.0 * 1.3333333730697632;
        distWanted = num3;
        // distMin is 20 × root / 70: 5.71 for the example, and distMax and the starting dist are 5
        // and 2 times distWanted, about 7.62 and 3.05.
        distMin = 20.0 * num3 / (4.0 * 1.3333333730697632);
        distMax = (float)(distWanted * 5.0);
        dist = distWanted * 2.0;
        RefreshCameraFarClip();
        // LookAt returns at once unless allowInput was already true, since it is set true only
        // further down.
        LookAt(cam.transform.forward);
        // A radius of 30 gives 0.35, so sqrRangeRadius is 0.1225.
        rangeRadius = (data.HI0_1048576_radius + 40f) / 200f;
        // A radius of 30 gives 40000, which is raised to the 123100 floor; the floor holds for any
        // radius below about 196.2.
        double num6 = (double)((data.HI0_1048576_radius + 50f) * 500.0);
        if (123100.0 > num6)
        {
            num6 = 123100.0;
        }
        initDir = new VectorLF3((float)(num6 * (double)(Mathf.Cos(0.523598766f) * Mathf.Cos(0.451463f)) + 0.5), (float)(num6 * (double)(Mathf.Cos(0.523598766f) * Mathf.Sin(0.451463f)) + 864.5), (float)(num6 * (double)Mathf.Sin(0.523598766f)));
        // Only initDir's direction is used: the camera starts 200 units from the origin along it.
        camPos = initDir.normalized * 200.0;
        focusPos = VectorLF3.zero;
        focusPosWanted = VectorLF3.zero;
        RefreshCameraPose();
        keepPosition = true;
        isCruising = false;
        isRenderStar = false;
        isRenderNebula = false;
        isNearTarget = false;
        allowInput = true;
        pitchWanted = 0f;
        yawWanted = -67.5f;
        pitch = pitchWanted;
        yaw = yawWanted;
        pressDelay = 0f;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void _Update()
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void _LateUpdate()
    {
        focusPos = GalacticScaleManager.getStarPos3;
        CameraControl();
        MoveCircularly();
        angleToFocus = VectorLF3.Angle(focusPos - camPos, focusPos);
        
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void CameraControl()
    {
        // Yaw drifts by 0.25 per unscaled second, even with no input.
        yawWanted += 0.25f * Time.unscaledDeltaTime;
        if (Input.GetMouseButton(2) && allowInput)
        {

            // Dragging with the middle button turns yaw, and pitch is held between -179.999 and
            // -0.001.
            yawWanted += Input.GetAxisRaw("Mouse X") * yawSen * 2f;
            pitchWanted = ClampAngle(pitchWanted - Input.GetAxisRaw("Mouse Y") * pitchSen,
                -179.999f, -0.001f);
        }
        // Damping eases 5% per call toward rotDamping, and pitch and yaw then move that fraction
        // of the way to their wanted values; the result depends on the call rate.
        realRotDamping = Mathf.Lerp(realRotDamping, rotDamping, 0.05f);
        pitch = Mathf.Lerp(pitch, pitchWanted, realRotDamping);
        yaw = Mathf.Lerp(yaw, yawWanted, realRotDamping);


        // Pan speed eases back toward its default and is capped at default ×
        // maxMousePanSpeedMultiplier.
        realMousePanSpeed = Mathf.Lerp(realMousePanSpeed, defaultMousePanSpeed, 0.05f);
        if (realMousePanSpeed >= defaultMousePanSpeed * maxMousePanSpeedMultiplier)
        {
            realMousePanSpeed = defaultMousePanSpeed * maxMousePanSpeedMultiplier;
        }
        if (Input.GetMouseButton(1) && allowInput)
        {
            
            // Dragging with the right button moves the focus along the camera direction by Mouse Y
            // and sideways by Mouse X, scaled by dist + 0.001, so farther cameras pan faster.
            focusPos -= camPos.normalized * ((Input.GetAxisRaw("Mouse Y") * realMousePanSpeed) * (dist + 0.001)) + camPos.normalized.Cross(VectorLF3.down) * ((Input.GetAxisRaw("Mouse X") * realMousePanSpeed) *(dist + 0.001));
        }
        focusPos -= cam.transform.forward * realMousePanSpeed * (Input.GetKey(KeyCode.UpArrow) ? 1 : 0);
        // Down arrow adds a forward step only when |focus|² + 1 exceeds |camPos|². It also moves
        // 40 steps along the camera direction: outward when that test holds, inward otherwise.
        focusPos += cam.transform.forward * realMousePanSpeed 
            * (Input.GetKey(KeyCode.DownArrow) ? 1 : 0) 
            * (VectorLF3.SqrMagnitude(focusPos) + 1 > VectorLF3.SqrMagnitude(camPos) ? 1 : 0) 
            + (VectorLF3.SqrMagnitude(focusPos) + 1 > VectorLF3.SqrMagnitude(camPos) ? 1 : -1) * camPos.normalized * realMousePanSpeed * 40 
            * (Input.GetKey(KeyCode.DownArrow) ? 1 : 0);
        
        // The pose is refreshed from focusPosWanted before focusPos eases toward it by panDamping.
        RefreshCameraPose();
        focusPos = Vector3.Lerp(focusPos, focusPosWanted, panDamping);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MoveCircularly()
    {
        // R toggles cruising. Without R, a galaxy of a single star forces cruising on each call,
        // so a toggle off lasts one call.
        if (Input.GetKeyDown(KeyCode.R))
        {
            isCruising = !isCruising;
        }
        else if (milkyWayData.starData.starCount == 1)
        {
            isCruising = true;
        }
        if (isCruising)
        {
            // The inward pull is |angle − 90| / 90 of dist / |focus − camPos|: zero when the focus
            // is at right angles to the view, and full when it is straight ahead or behind.
            focusPos -= camPos.normalized * (Math.Abs(Vector3.Angle(focusPos, cam.transform.forward) - 90) / 90 * (dist / (focusPos - camPos).magnitude));
            pitchWanted = ClampAngle(pitchWanted, -89.999f, -10.001f);
            yawWanted += cruiseAngularVelocity;
            // log base 0.1e is negative for dist above 1: with dist 3 and a ToInt term of 0, the
            // target is 1800 × −0.843 ≈ −1518, so yaw speed turns negative.
            cruiseAngularVelocity = Mathf.Lerp(cruiseAngularVelocity, (1800 - GameMain.sandboxToolsEnabled.ToInt()) * (float)Math.Log(dist, 0.1 * Math.E), cruiseDamping);
        }
    }

    public float ClampAngle(float angle, float min, float max)
    {
        // A single wrap by 360, then a clamp: -400 becomes -40 before clamping.
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void RefreshCameraFarClip()
    {
        // Fixed planes, whatever the data.
        cam.farClipPlane = 1000000;
        cam.nearClipPlane = 1;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void RefreshCameraPose()
    {
        // Pitch is applied before yaw to the offset (dist to the left, plus a small forward part),
        // which is then added to focusPosWanted and scaled to length 200.
        camPos = (focusPosWanted + Quaternion.Euler(0, -yaw, 0) * Quaternion.Euler(-pitch, 0, 0) * (VectorLF3.left * dist + new VectorLF3(0f, 0f, (0.001 + dist) * 0.0049999998882412910))).normalized * 200.0;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LookAt(Vector3 pos)
    {
        if (!allowInput)
        {
            return;
        }
        // Releasing the right button makes the next turn start from the transform's current
        // rotation.
        if (!Input.GetMouseButton(1))
        {
            keepPosition = true;
        }
        // pos is used as a direction, with world down as the up vector.
        Quaternion gazeRotation = Quaternion.LookRotation(pos, Vector3.down);
        if (keepPosition)
        {
            camRot = cam.transform.rotation;
            keepPosition = false;
        }
        // Each call turns a tenth of the remaining way toward the gaze.
        cam.transform.rotation = Quaternion.Slerp(camRot, gazeRotation, 0.1f);
        camRot = cam.transform.rotation;

    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LookToCenter(bool force)
    {
        // With force, focusPos itself is the direction.
        if (force)
        {
            LookAt(focusPos);
            return;
        }
        if ((focusPos - cam.transform.position) != Vector3.zero && dist != 0.0010000000656873E-05f)
        {
            LookAt((focusPos - cam.transform.position));
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool IsNearTarget()
    {
        // True when the offset point lies farther out than camPos. With focus at the origin,
        // camPos at 200 and sqrRangeRadius 0.1225, the left side is about 39952 against 40000, so
        // false. isNearTarget is not updated here.
        return VectorLF3.SqrMagnitude(focusPos + camPos.normalized * sqrRangeRadius - camPos) + 1 > VectorLF3.SqrMagnitude(camPos);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ForceToLookAt()
    {
        yawSen = 0f;
        pitchSen = 0f;
        // (0.001 + 0.005) × 200 gives a dist of about 1.2.
        dist = (0.001f + 0.0049999998882412910) * 200.0;
        // With sqrRangeRadius 0.1225, the focus lands about 18.68 units from the origin along the
        // camera direction. Turning allowInput off also makes LookAt return early.
        focusPos = -(camPos.normalized * (dist + sqrRangeRadius - 20));
        allowInput = false;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool IsLookingAtCenter()
    {
        // Unity's Vector3 equality allows a small tolerance, so a nearly exact match counts.
        return cam.transform.forward == ((Vector3)(focusPos - cam.transform.position)).normalized;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SetViewTarget(Vector3 pos)
    {
        // Only x and z move, each by 64.5: pos (100, 5, 0) gives (35.5, y, 64.5), and y keeps its
        // value.
        focusPosWanted.x = (float)(pos.x - 64.5);
        focusPosWanted.z = (float)(pos.z + 64.5);
        focusPos.x = (float)(pos.x - 64.5);
        focusPos.z = (float)(pos.z + 64.5);
        keepPosition = true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnPostRender()
    {
        // Runs every subscriber with no arguments; an empty chain is skipped.
        MilkyWayCamera.postRenderHandler?.Invoke();
    }
    #endregion
}
