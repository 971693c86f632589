/*
 * Camera poser that follows the main player relative to the planet it is on. ResetVars and Sync
 * capture the player's planet, the planet's universe position and the inverse of the player's
 * rotation, and set fov to fovSpaceXZ. Each Calculate first eases fov toward the wanted value
 * while weight climbs to 1; only when rotation and pose are enabled and the player is on a planet
 * and not warping does it slerp the relative position and rotation toward the player's and write
 * pose from them and the blackboard offsets. Init leaves every disable flag set, so Calculate
 * stops after the fov step until disableRot and disablePose are cleared.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class SailPoser : CameraPoser
{
    [Range(-4f, 4f)]
    public float mouseRotateXSens;

    [Range(-4f, 4f)]
    public float mouseRotateYSens;

    [Range(0.1f, 100.0f)]
    public float damp;

    public float distCoef;

    public float distCoefWanted;

    public float distCoefBegin;

    public AnimationCurve distCurve;

    public AnimationCurve warpDistCurve;

    public AnimationCurve warpInFovCurve;

    public AnimationCurve warpOutFovCurve;

    public Transform targetAnimationTrans;

    [NonSerialized]
    public Player player;

    [NonSerialized]
    public PlanetData localPlanet;

    [NonSerialized]
    public VectorLF3 relPos;

    [NonSerialized]
    public Quaternion relRot;

    [NonSerialized]
    public VectorLF3 targetUPos;

    [NonSerialized]
    public Quaternion targetURot;

    [NonSerialized]
    public Quaternion targetURotWanted;

    [NonSerialized]
    public float weight;

    public bool disableRot;

    public bool disableDist;

    public bool disableFov;

    public bool disablePose;

    public float warpedInOut;

    // The field of view kept between frames while blending toward the wanted one.
    [NonSerialized]
    public float saveFov;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetVars()
    {
        disableRot = true;
        disableDist = true;
        disableFov = true;
        disablePose = true;
        distCoef = 100.0f;
        distCoefWanted = 100.0f;
        distCoefBegin = 1.5f;
        // player.planetData is dereferenced on the next lines, so ResetVars needs the main player
        // to be on a planet.
        player = GameMain.mainPlayer;
        localPlanet = player.planetData;
        Quaternion gRot = player.uRotation;
        relPos = localPlanet.physics.uPosition.ToF4();
        relRot = Quaternion.Inverse(gRot);
        // fov and saveFov both start at fovSpaceXZ, so the blend in Calculate begins from the
        // wanted value instead of jumping to it.
        fov = (saveFov = fovSpaceXZ);
        fovContextWanted = fovSpaceXZ;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Sync()
    {
        // Same captures as ResetVars but leaves the disable flags and distance coefficients alone,
        // so it re-anchors to the player without changing those settings.
        player = GameMain.mainPlayer;
        localPlanet = player.planetData;
        Quaternion gRot = player.uRotation;
        relPos = localPlanet.physics.uPosition.ToF4();
        relRot = Quaternion.Inverse(gRot);
        fov = (saveFov = fovSpaceXZ);
        fovContextWanted = fovSpaceXZ;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init()
    {
        base.Init();
        ResetVars();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ToWanted()
    {
        // A weight of 0 restarts both the fov blend and the blend from targetURot to
        // targetURotWanted in Calculate.
        weight = 0.0f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Calculate()
    {
        // In orthographic mode the wanted fov is scaled by GameCamera's planet orthographic
        // corrector.
        fovContextWanted = ((!camera.orthographic) ? fovSpaceXZ : (fovSpaceXZ * GameCamera.instance.planetOrthographicCorrector));
        if (weight < 1.0f)
        {
            // adt1 is the fraction blended this frame: with damp 10 at 60 fps it is about 0.0017,
            // and weight grows by 1.5 times that, about 0.0025 per frame, so it reaches 1 after
            // roughly 400 frames.
            float adt1 = 1f / damp * Time.deltaTime;
            fov = saveFov = ((1f - adt1) * fov + adt1 * fovContextWanted);
            weight = Mathf.Min(1f, weight + 1.5f * adt1);
        }
        // saveFov is overwritten with the wanted value, so the blended value carries over between
        // frames only in fov.
        saveFov = fovContextWanted;
        if (disableRot || disablePose || player == null || player.planetData == null || player.warpping || player.warpState > 0)
        {
            return;
        }
        float adt2 = 1f / damp * Time.deltaTime;
        VectorLF3 playerUPos = player.uPosition;
        VectorLF3 planetUPos = localPlanet.physics.uPosition;
        // Vector3.Slerp takes float vectors, so the relative position is blended at float
        // precision here.
        relPos = Vector3.Slerp(relPos, playerUPos - planetUPos, adt2);
        relRot = Quaternion.Slerp(relRot, Quaternion.Inverse(player.uRotation), adt2);
        VectorLF3 relDir = relPos.normalized;
        // relPos + relPos × (distCoef − 1) equals relPos × distCoef: with distCoef 100 the wanted
        // point lies 100 times as far from the planet centre as the player.
        VectorLF3 scaledRelPos = relPos + relPos * (distCoef - 1f);
        VectorLF3 wantedUPos = relRot * scaledRelPos + planetUPos;
        // The look point lies 1500 units out along the relative direction and is rotated and moved
        // to the planet the same way as wantedUPos.
        VectorLF3 lookOffset = relDir * 1500.0;
        VectorLF3 lookUPos = relRot * lookOffset + planetUPos;
        QuaternionLF gVectorToRotation = playerUPos.GetGVectorToRotation(lookUPos);
        // Position and rotation targets blend at 0.95 of adt2, so they trail the relative position
        // slightly.
        targetUPos = VectorLF3.Lerp(targetUPos, wantedUPos, 0.95f * adt2);
        targetURot = Quaternion.Slerp(targetURot, gVectorToRotation, 0.95f * adt2);
        // At weight 0 the camera uses targetURot, at weight 1 targetURotWanted.
        Quaternion camRot = Quaternion.Slerp(targetURot, targetURotWanted, weight);
        VectorLF3 targetPos = VectorLF3.zero;
        // While weight is under 1 the target lies between targetUPos and the player at
        // flightAxialControl × weight of the way: with both 1 × 0.5 it is the midpoint. At weight
        // 1 it is the player's position.
        targetPos = weight < 1.0f ? (VectorLF3)Vector3.Lerp(targetUPos, playerUPos, (float)player.flightAxialControl * weight) : playerUPos;
        // An animation transform, when set, overrides the computed target point.
        if (targetAnimationTrans != null)
        {
            targetPos = targetAnimationTrans.position;
        }
        // The blackboard translation is rotated by the camera rotation and subtracted, and
        // localOffset is applied in the frame of camRot × blackBoard.rotation.
        pose.position = targetPos - camRot * blackBoard.translation + (VectorLF3)((camRot * blackBoard.rotation) * blackBoard.localOffset);
        pose.rotation = camRot * blackBoard.rotation;
    }
}
