/*
 * Orbits the view around a target poser's pose. Mouse or joystick input changes the wanted yaw and
 * pitch, which are clamped and wrapped, then eased in while weight climbs to 1 and copied directly
 * after. The pose rotation is the target's rotation times yaw then pitch, and the position stands
 * back from the target along that rotation by the blackboard distance. Init resets yaw and pitch
 * to their begin values; the scroll wheel adjusts dist and the Ctrl keys or right mouse button
 * toggle cursor lock.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ThirdPersonPoser : CameraPoser
{
    public CameraPoser target;

    [Range(-4f, 4f)]
    public float mouseRotateXSens;

    [Range(-4f, 4f)]
    public float mouseRotateYSens;

    [Range(-4f, 4f)]
    public float joystickRotateXSens;

    [Range(-4f, 4f)]
    public float joystickRotateYSens;

    /// <summary>
    /// Larger values ease more slowly; Calculate divides by it, so it must not be 0.
    /// </summary>
    [Range(0.005f, 1.0f)]
    public float damp = 0.25f;

    public float pitchMin = -70f;

    public float pitchMax = 85f;

    public float distMin = 0.2f;

    public float distMax = 10f;

    /// <summary>
    /// Maps pitch's place between pitchMin and pitchMax into distRatio; with no keys the linear
    /// place is used.
    /// </summary>
    public AnimationCurve pitchDistCurve;

    [Range(-180f, 180f)]
    public float yawBegin;

    [Range(-89.9f, 89.9f)]
    public float pitchBegin = 25f;

    /// <summary>
    /// Starts at 0; Calculate raises it to 1 and then stops easing.
    /// </summary>
    [NonSerialized]
    public float weight;

    [NonSerialized]
    public float yaw;

    [NonSerialized]
    public float pitch;

    [NonSerialized]
    public float dist;

    [NonSerialized]
    public float yawWanted;

    [NonSerialized]
    public float pitchWanted;

    public bool useGlobal;

    public bool lockCursor = true;

    /// <summary>
    /// Overwritten on every Calculate, clamped to 0..1.
    /// </summary>
    public float distRatio = 0.8f;

    // Offsets of the view, to the side and up and down.
    public float leftRight;

    public float topDown;

    // The mouse's x and y turn into these axes.
    public static readonly Vector3[] GamepadLTAxises = new Vector3[] { Vector3.right, Vector3.up };

    // The pose the view turns about: the target's, else the origin.
    public Pose defaultPose
    {
        get
        {
            return (target != null) ? target.pose : Pose.identity;
        }
    }

    // How far the view stands back from the target: its distance, and the offset the blackboard notes.
    public CameraPoserBlackBoard.Distance distBlackBoard
    {
        get
        {
            return new CameraPoserBlackBoard.Distance(Vector3.forward * dist + blackBoard.translation);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetVars()
    {
        // Current and wanted angles both start at the begin values, so the first frames do not
        // swing.
        yawWanted = (yaw = yawBegin);
        pitchWanted = (pitch = pitchBegin);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init()
    {
        base.Init();
        ResetVars();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EvaluateDist()
    {
        // Any touch turns cursor lock off and leaves dist unchanged this frame.
        if (Input.touchCount > 0)
        {
            lockCursor = false;
            return;
        }
        float y = Input.mouseScrollDelta.y;
        // dist shrinks by 2% before scrolling, so 10 becomes 9.8 with no scroll, and a scroll of
        // +1 from 5 gives 4.4, clamped to distMin..distMax.
        dist = Mathf.Clamp(0.98f * dist - y * 0.5f, distMin, distMax);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Calculate()
    {
        fovContextWanted = ((!camera.orthographic) ? fovSpaceXZ : (fovSpaceXZ * GameCamera.instance.planetOrthographicCorrector));
        bool fromJoystick = false;
        // The joystick path is taken in trigger zone 1 when the stick magnitude exceeds 0.8,
        // unless the virtual controller is multi-touching.
        if (blackBoard.triggerZone == 1 && InputInterpreter.CFC(disabled: false).magnitude > 0.8f)
        {
            fromJoystick = true;
        }
        if (!fromJoystick || UIVirtualController.multiTouching)
        {
            if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetMouseButtonDown(1))
            {
                lockCursor = !lockCursor;
            }
            if (lockCursor)
            {
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
            else
            {
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
            }
            float mouseRotateYSens1 = mouseRotateYSens;
            float mouseRotateXSens1 = mouseRotateXSens;
            var gamepadLTAxises = GamepadLTAxises;
            // The axes map mouse x onto mouseDelta's x and mouse y onto its y.
            VectorLF3 mouseDelta = gamepadLTAxises[0] * Input.GetAxis("Mouse X") + gamepadLTAxises[1] * Input.GetAxis("Mouse Y");
            yawWanted += (float)mouseDelta.x * mouseRotateXSens1;
            // Pitch goes down as the mouse moves up, while stick input below adds to pitch.
            pitchWanted -= (float)mouseDelta.y * mouseRotateYSens1;
            EvaluateDist();
        }
        else
        {
            lockCursor = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            float joystickRotateYSens1 = joystickRotateYSens;
            float joystickRotateXSens1 = joystickRotateXSens;
            VectorLF3 stickInput = InputInterpreter.CFC(disabled: false);
            yawWanted += (float)stickInput.x * joystickRotateXSens1;
            pitchWanted += (float)stickInput.y * joystickRotateYSens1;
        }
        // Yaw wraps once into [−180, 180): 190 becomes −170.
        pitchWanted = Mathf.Clamp(pitchWanted, pitchMin, pitchMax);
        if (yawWanted >= 180f)
        {
            yawWanted -= 360f;
        }
        if (yawWanted < -180f)
        {
            yawWanted += 360f;
        }
        if (weight < 1.0f)
        {
            // With damp 0.25 at 60 fps adt1 is about 0.067 and weight rises by 0.1 per frame, so
            // easing lasts about 10 frames.
            float adt1 = 1f / damp * Time.deltaTime;
            yawWanted -= yawBegin;
            pitchWanted -= pitchBegin;
            if (yawWanted < -180f)
            {
                yawWanted += 360f;
            }
            if (yawWanted >= 180f)
            {
                yawWanted -= 360f;
            }
            pitchWanted = Mathf.Clamp(pitchWanted, pitchMin - pitchBegin, pitchMax - pitchBegin);
            yaw = (yawWanted - yaw) * adt1 + yaw;
            pitch = (pitchWanted - pitch) * adt1 + pitch;
            weight = Mathf.Min(1f, weight + 1.5f * adt1);
            yaw += yawBegin;
            pitch += pitchBegin;
            if (yaw < -180f)
            {
                yaw += 360f;
            }
            if (yaw >= 180f)
            {
                yaw -= 360f;
            }
            pitch = Mathf.Clamp(pitch, pitchMin, pitchMax);
        }
        else
        {
            // Once weight reaches 1, yaw and pitch follow the wanted values with no lag.
            yaw = yawWanted;
            pitch = pitchWanted;
        }
        Quaternion yawRot = Quaternion.Euler(0f, yaw, 0f);
        // Yaw is applied first, then pitch about the yawed x axis.
        Quaternion localRot = yawRot * Quaternion.Euler(pitch, 0f, 0f);
        pose.rotation = defaultPose.rotation * localRot;
        distRatio = Mathf.InverseLerp(pitchMin, pitchMax, pitch);
        distRatio = Mathf.Clamp01(pitchDistCurve == null || pitchDistCurve.length == 0 ? distRatio : pitchDistCurve.Evaluate(distRatio));
        // 0 when looking along the target's forward, 1 for a half turn; dist moves toward the
        // blackboard distance in proportion to 1 − angleRatio, so at yaw 90 and pitch 0 it is
        // halfway between the two.
        float angleRatio = Quaternion.Angle(localRot, Quaternion.identity) / 180f;
        dist = angleRatio * dist + (1f - angleRatio) * (float)distBlackBoard;
        // A NaN distance falls back to 3.
        if (float.IsNaN(dist))
        {
            dist = 3f;
        }
        pose.position = defaultPose.position - pose.rotation * distBlackBoard;
    }
}
