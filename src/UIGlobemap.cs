/*
 * Keeps the state of a globe map view: a fade level moving toward a target, the camera orientation
 * captured on entry, a pending two-step view target, and teleport gizmos, timers and flags.
 * Opening calls FadeIn and closing calls FadeOut.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIGlobemap : ManualBehaviour
{
    public UIGame uiGame;
    public GameCamera gameCamera;
    /// <summary>
    /// Current and wanted fade. The constants below give the range 0 to 1 and a speed of 1.2.
    /// </summary>
    public float fade;
    public float fadeTarget;
    public const float minFade = 0f;
    public const float maxFade = 1f;
    public const float fadeSpeed = 1.2f;
    public float origin_yaw;
    public float origin_pitch;
    public Quaternion start_rotation;
    public bool isShieldVisible;
    public float modeEnterTime;
    public bool waitingToGiveNextTarget;
    public Vector3 nextPosition;
    public float nextDist;
    /// <summary>
    /// Groups the teleport fields that follow under one heading in the Unity inspector.
    /// </summary>
    [Header("teleport")]
    public CircleGizmo teleportGizmo0;
    public CircleGizmo teleportGizmo1;
    public float teleportCd;
    public float mouseRPressingTime;
    public float gizmoRadius;
    public float bodyRadius;
    public Vector3 teleportTargetPos;
    public bool hasTeleported;

    public float th;
    public bool ignoreTeleport;

    public float h;

    // The planet the map looks at (the local planet, taken when the map opens), and how far the minimap's scale
    // has gone from the galaxy's radius toward its widest.
    public PlanetSimulator focusPlanet;
    public float universeRadiusLerp;

    public bool modeReady
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Uses an exact float comparison, so the mode counts as ready only once fade equals
            // fadeTarget exactly. A fade of 0.999 heading toward 1 is not ready.
            return fade == fadeTarget;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
        FadeIn();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
        FadeOut();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        fade = Mathf.MoveTowards(fade, fadeTarget, fadeSpeed * Time.deltaTime);
        PlanetData planet = GameMain.localPlanet;
        if (planet != focusPlanet?.planet)
        {
            focusPlanet = (planet != null) ? new PlanetSimulator { planet = planet } : null;
        }
        bodyRadius = (planet != null) ? planet.realRadius : 0f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FadeIn()
    {
        fadeTarget = maxFade;
        modeEnterTime = Time.time;
        focusPlanet = (GameMain.localPlanet != null) ? new PlanetSimulator { planet = GameMain.localPlanet } : null;
        bodyRadius = (GameMain.localPlanet != null) ? GameMain.localPlanet.realRadius : 0f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FadeOut()
    {
        fadeTarget = minFade;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetPlanetPoser()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TeleportLogic()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTeleportGizmo(Vector3 pos)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTeleportPercent(float percent)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LocalPlanetTeleport(Vector3 pos)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseImmediate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NKey()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MoveToViewTargetTwoStep(Vector3 targetPos, float dist)
    {
    }
}
