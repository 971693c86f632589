/*
 * Sets up the space-capsule scene: it places the capsule, pins a star's position and drives
 * post-processing each frame. _OnInit places and scales the capsule and looks up the player, the
 * sector at star 2, planet 201 and its star, and that sector's hive. It also turns off
 * PerformanceMonitor.allowRestraint. _OnUpdate blends the post profile and holds the local star's
 * physics position at the same fixed point where the capsule was put. It also stores the game's
 * relative position and rotation in starPos and starRot. UpdateUniversalPosition uses starPos to
 * place the lens flare, so it sees the value left by the last _OnUpdate.
 */
using GALRIDOR;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PostProcessing;

#pragma warning disable 0649

public class CSE_SpaceCapsule : CutsceneExecutor
{
    [Header("Others")]
    public Transform capsuleTrans;
    public ParticleSystem[] particlesSmall;
    public ParticleSystem[] particlesBig;
    public BezierPath capsulePath;
    public AnimationCurve capsuleMovementCurve;
    public AnimationCurve capsuleRotationCurve;
    public float capsulePathLength;
    public GameObject lensFlareGO;
    public Vector3 starPos;
    public Vector3 starRot;
    public Player player;
    public SpaceSector sector;
    public PlanetData planet;
    public StarData star;
    public EnemyDFHiveSystem hive;

    public override void _OnCreate()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnCreate();

        base.enabled = __enable;
    }

    public override void _OnDestroy()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnDestroy();

        base.enabled = __enable;
    }

    public override bool _OnInit()
    {
        bool __enable = base.enabled;
        base.enabled = false;

        base._OnInit();

        // This is the same fixed point given to star 1's physics position below and to the local
        // star in _OnUpdate.
        this.capsuleTrans.position = new Vector3(1.2102f, 1.2102f, 1.2102f);
        this.capsuleTrans.localScale = new Vector3(3f, 3f, 3f);
        this.capsuleTrans.rotation = Quaternion.Euler(-180, 0, 0);

        player = GameMain.data.mainPlayer;
        sector = GameMain.galaxy.StarById(2).uPosition.ToSec3();
        GameMain.galaxy.StarById(1).physics.uPosition = new VectorLF3(1.2102f, 1.2102f, 1.2102f);

        planet = GameMain.galaxy.PlanetById(201);
        // 201 / 100 is 2 by integer division, the same star whose position gave the sector.
        star = GameMain.galaxy.StarById(201 / 100);
        hive = GameMain.space.GetHiveOf(sector.id, true);

        PerformanceMonitor.allowRestraint = false;

        base.enabled = __enable;

        return true;
    }

    public override void _OnFree()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnFree();

        base.enabled = __enable;
    }

    public override void _OnOpen()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnOpen();

        base.enabled = __enable;
    }

    public override void _OnClose()
    {
        bool __enable = base.enabled;
        base.enabled = false;
        base._OnClose();

        base.enabled = __enable;
    }

    public override void _OnUpdate()
    {
        base._OnUpdate();

        this.UpdatePostProfile();

        // This is written every frame, so any other change to the local star's physics position
        // lasts only until the next update.
        GameMain.localStar.physics.uPosition = new VectorLF3(1.2102f, 1.2102f, 1.2102f);

        this.starPos = GameMain.data.relativePos;
        // The rotation is stored as Euler angles, while starPos keeps the raw relative position
        // for the flare placement.
        this.starRot = GameMain.data.relativeRot.eulerAngles;
    }

    public override void _OnLateUpdate()
    {
        base._OnLateUpdate();
    }

    public void UpdatePostProfile()
    {
        VolumeProfileBlender vpb;
        // The shared universe_marking blender is used when one exists. Otherwise a blender is
        // built with a single entry for postProfile, and it lives only for this call.
        if (!(vpb = PostProcessProfileHelper.universe_marking))
        {
            vpb = new VolumeProfileBlender();
            vpb.profiles = new VolumeProfileBlender.ProfileWithWeightData[]
            {
                new VolumeProfileBlender.ProfileWithWeightData
                {
                   profile = postProfile,
                }
            };
        }

        // Blending needs the profile instance created by the base _OnInit. Until that exists,
        // nothing is blended.
        if (this.postProfileInst)
        {
            vpb.Blend(postProfileInst);
        }
    }

    public void UpdateUniversalPosition(StarSimulator starSimulator, VectorLF3 overridePos, Vector3 cameraPos, Quaternion cameraRot)
    {
        GameCamera.main.transform.rotation = cameraRot;
        // The flare is held 10 units from the camera in the direction of starPos, whatever the
        // star's distance. If starPos equals the camera position, Vector3.Normalize returns zero
        // and the flare sits on the camera.
        lensFlareGO.transform.position = GameCamera.main.transform.position + Vector3.Normalize(starPos - GameCamera.main.transform.position) * 10;
    }
}
