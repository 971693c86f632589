/*
 * Runs the tinder-growth scene. A tinder object flies toward a fixed end pose while growing, its
 * flame material follows a strength curve, and the camera follows either a placed pose or
 * targetPath while looking at the tinder. _OnInit stores the start and end poses and calls
 * PreperaScene, which picks the target hive and rewrites ten frigates of the first dock to travel
 * between two planets. _OnUpdate picks the animation index by comparing time with tinderArriveTime
 * and tinderGrowTime, so index 3 is never chosen unless tinderArriveTime is below tinderGrowTime.
 * _OnLateUpdate then places the camera with this class's own UpdateCameraPose, which replaces the
 * base version, shake and client updates included.
 */
using GALRIDOR;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PostProcessing;

#pragma warning disable 0649

public class CSE_TinderGrow : CutsceneExecutor
{
    [Header("Others")]
    public Transform tinderTrans;
    public SampleAnimation tinderAnim;
    public AnimationCurve tinderMovementCurve;
    public AnimationCurve flameStrengthCurve;
    public MeshRenderer flameRender;
    public float tinderArriveTime;
    public float tinderGrowTime;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public EnemyDFHiveSystem targetHive;
    public DFDock dock;
    public int coreEnemyId;
    public Vector3 startPos;
    public Vector3 endPos;
    public Quaternion startRot;
    public Quaternion endRot;
    public Material flameMat;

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

        this.tinderTrans.localPosition = new Vector3(30f, 10f, 130f);
        this.tinderTrans.localScale = new Vector3(3f, 3f, 3f);
        this.tinderTrans.localRotation = Quaternion.Euler(50f, 10f, 70f);

        // The start pose is read back after being set, so the move after 28 s begins exactly where
        // the tinder was placed.
        this.startPos = tinderTrans.localPosition;
        this.startRot = tinderTrans.localRotation;
        this.endPos = new Vector3(7.4f, 0f, 6.1f);
        this.endRot = Quaternion.identity;

        this.coreEnemyId = GameMain.data.relations.dfDocks[0].factory.enemyPool[35].id;

        // PreperaScene runs after the start pose is stored and restraint is turned off, still
        // inside the disabled window.
        PerformanceMonitor.allowRestraint = false;
        this.PreperaScene();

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

        // Index 1 at open matches what _OnUpdate selects before tinderArriveTime.
        this.tinderAnim.m_nextAnimIndex = 1;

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

        // play only!
        if (Input.GetKey(KeyCode.P)) this.time += Time.deltaTime;

        if (time < tinderArriveTime) tinderAnim.m_nextAnimIndex = 1;
        else if (time < tinderGrowTime) tinderAnim.m_nextAnimIndex = 3;
        else tinderAnim.m_nextAnimIndex = 1;

        if (time > 28f)
        {
            // progress goes from 0 to 1 between 28 s and 38 s. At 33 s it is 0.5, which gives
            // scale 3 + 0.5 * 37 = 21.5. Lerp and Slerp clamp it, so from 38 s on the tinder holds
            // scale 40 and the end pose.
            float progress = (time - 28f) / 10f;

            this.tinderTrans.localScale = Vector3.Lerp(Vector3.one * 3f, Vector3.one * 40f, progress);
            this.tinderTrans.localPosition = Vector3.Lerp(this.startPos, this.endPos, progress);
            this.tinderTrans.localRotation = Quaternion.Slerp(this.startRot, this.endRot, progress);
            // At 28 s the flame's noise texture switches from star 1's perlin noise to the
            // universe simulator's black-hole noise. The assignment is repeated each frame on
            // either side.
            this.flameMat.SetTexture("_OtherTex", GameMain.universeSimulator.blackHolePerlinNoise);
        }
        else
        {
            this.flameMat.SetTexture("_OtherTex", GameMain.galaxy.StarById(1).starMat.GetTexture("_PerlinNoise"));
        }

        // The strength is the curve evaluated at scene time, times 5.
        this.flameMat.SetFloat("_Strength", this.flameStrengthCurve.Evaluate(time) * 5f);
    }

    public override void _OnLateUpdate()
    {
        base._OnLateUpdate();

        this.UpdateCameraPose();
    }

    public void PreperaScene()
    {
        // The hive comes from slot 81 of the local star's hive array.
        this.targetHive = GameMain.localStar.dfHivesByAstro[81];

        this.dock = GameMain.data.relations.dfDocks[0];
        StationComponent[] obj = GameMain.data.relations.dfDocks[0].factory.transport.stationPool;
        StationComponent m = GameMain.data.relations.dfDocks[0].factory.transport.stationPool[3];
        // The station changed is the one that station 3 of the dock's factory links to through
        // connectedStationId0, not station 3 itself.
        StationComponent stationComponent = obj[m.connectedStationId0];

        stationComponent.tripRangeShips = GameMain.data.galaxy.astrosTotalCount;    // 加速空间速度计算

        // Frigates 20 to 29, ten in all, get fixed cargo and speeds. Each starts at planet 95's
        // position offset by 500 on y and ends at planet 35's position.
        for (int i = 20; i < 30; i++)
        {
            dock.frigates[i].id = 1;            // 用来防止彩蛋触发
            dock.frigates[i].push.itemCount = 140;
            dock.frigates[i].push.itemId = 2106;
            dock.frigates[i].pull.itemCount = 0; dock.frigates[i].pull.itemId = 6008;
            dock.frigates[i].tripFrames = EStationFleet.SPACE; dock.frigates[i].tripFrames = EStationFleet.LAND;
            dock.frigates[i].warpEnableDist = 1E+35f; dock.frigates[i].uSpeed = 1E+35f;
            dock.frigates[i].uStart = GameMain.galaxy.PlanetById(95).uPosition + new VectorLF3(0, 500f, 0);
            dock.frigates[i].uEnd = GameMain.galaxy.PlanetById(35).uPosition;
        }
    }

    public override void UpdateCameraPose()
    {
        if (camPose.transform && camPose.transform.gameObject.activeInHierarchy)
        {
            // When camPose is active, the camera copies it but keeps a fixed 80° field of view
            // instead of the pose's own.
            GameCamera.main.transform.position = camPose.position;
            GameCamera.main.transform.rotation = camPose.rotation;
            GameCamera.main.fieldOfView = 80f;
        }
        else if (time < targetPath.GetPathDuration())
        {
            // The camera's position comes from targetPath here, while the base version uses
            // cameraPath. Once time passes the path's duration, the camera is left where it was.
            GameCamera.main.transform.position = targetPath.GetPathPosition(time / targetPath.GetPathDuration());
            GameCamera.main.transform.LookAt(this.tinderTrans.position);
            GameCamera.main.fieldOfView = 80f;
        }
    }

    public void UpdatePostProfile()
    {
        // PingPong makes fovCurve run back and forth past its last key instead of holding its
        // final value.
        fovCurve.postWrapMode = WrapMode.PingPong;
        float fov = fovCurve.Evaluate(time);

        VignetteModel.Settings vms = this.postProfileInst.vignette.settings;
        // The fov curve value is used as a blend weight, not a field of view: 0 gives dark red and
        // 1 gives black, and Color.Lerp clamps anything outside 0 to 1.
        vms.color = Color.Lerp(new Color(0.10f, 0.01f, 0.01f), new Color(0f, 0f, 0f), fov);

        // Settings is a struct, so the edited copy has to be assigned back for the profile to use
        // it.
        this.postProfileInst.vignette.settings = vms;

        VolumeProfileBlender vpb;
        // Without a shared universe_marking blender, a single-entry blender for postProfile is
        // built for this call only.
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

        if (this.postProfileInst)
        {
            vpb.Blend(postProfileInst);
        }
    }
}
