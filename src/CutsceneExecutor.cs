/*
 * Base for every cutscene scene. It holds the scene clock, camera paths and curves, the
 * post-processing profile, subtitles and music-theme settings, and runs the shared lifecycle.
 * _OnCreate copies the camera paths, curves, post profile and subtitle data from the executor held
 * by the main player's cutscene manager, so each subclass starts from those settings. _OnInit then
 * makes a private copy of postProfile and installs it as the cutscene profile. _OnDestroy removes
 * and destroys that copy and re-initialises every profile blender. Each update refreshes
 * subtitles, and UpdateCameraPose places the game camera from camPose or from the two bezier paths
 * and adds shake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using GALRIDOR;

public class CutsceneExecutor : ManualBehaviour
{
    [HideInInspector] public CutsceneDirector director;
    [HideInInspector] public CameraPoser camPoser;
    public GameData gameData;
    /// <summary>
    /// time is the scene's own clock, and startTime is where the scene begins within the whole
    /// cutscene.
    /// </summary>
    public float time;
    public float startTime;
    public float sceneDuration;

    [Header("Camera")]
    public BezierPath cameraPath;
    public BezierPath targetPath;
    public AnimationCurve camMovementCurve;
    public AnimationCurve targetMovementCurve;
    public AnimationCurve fovCurve;
    public AnimationCurve rollCurve;
    public AnimationCurve shakeCurve;
    public float camPathLength;
    public float tarPathLength;
    public CameraPose camPose = new CameraPose();
    public bool cameraUpdate = true;
    public bool cameraLateUpdate = true;

    [Header("Splash")]
    public AnimationCurve blackCurve;
    public AnimationCurve whiteCurve;

    [Header("Post FX")]
    public PostProcessingProfile postProfile;   //用于运镜的PostProfile
    [HideInInspector] public PostProcessingProfile postProfileInst;

    [Header("Lighting")]
    public bool overrideLight = false;      //使用强制光照强度和方向
    public Vector3 lightDirection = Vector3.zero;

    [Header("Subtitle")]
    public string[] subtitleText;
    public float[] subtitleTime;
    public AnimationCurve subtitleAlphaCurve;

    public float progress
    {
        get
        {
            // Gives time as a fraction of sceneDuration, kept within 0 to 1. At 5 s of a 10 s
            // scene it is 0.5, and at 12 s it is 1.
            return Mathf.Clamp01(time / sceneDuration);
        }
    }

    // The scene's own clock and its length, under the names the scenes read them by.
    public float stateTimer
    {
        get
        {
            return this.time;
        }
    }

    public float duration
    {
        get
        {
            return this.sceneDuration;
        }
    }

    // Seconds since the cutscene opened: the scene's start in the cutscene plus its own time.
    public float timer
    {
        get
        {
            return this.startTime + this.time;
        }
    }

    // The music theme the scene's view asks for (a BGMController index) and the place it is heard from.
    [HideInInspector] public int playerTheme;
    [HideInInspector] public VectorLF3 playerThemePos;
    [HideInInspector] public Vector4 playerThemeParam;

    // Set by a scene whose set-up has been done.
    [HideInInspector] public bool omitted;

    public override void _OnCreate()
    {
        base._OnCreate();

        // All of these come from the same executor reached through the player's command
        // controller. Fields not copied here, such as rollCurve, shakeCurve, camPose and
        // lightDirection, keep their own values.
        this.cameraPath = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.cameraPath;
        this.targetPath = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.targetPath;
        this.camMovementCurve = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.camMovementCurve;
        this.targetMovementCurve = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.targetMovementCurve;
        this.fovCurve = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.fovCurve;
        this.cameraUpdate = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.cameraUpdate;
        this.cameraLateUpdate = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.cameraLateUpdate;

        this.blackCurve = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.blackCurve;
        this.whiteCurve = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.whiteCurve;

        this.postProfile = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.postProfile;

        this.subtitleText = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.subtitleText;
        this.subtitleTime = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.subtitleTime;
        this.subtitleAlphaCurve = GameMain.data.mainPlayer.controller.cmd.cutsceneManager.cutsceneExecutor.subtitleAlphaCurve;
    }

    public override void _OnDestroy()
    {
        base._OnDestroy();

        // The director's camera goes back to its parent's pose before the profile is removed.
        director.mainCamera.transform.localPosition = Vector3.zero;
        director.mainCamera.transform.localRotation = Quaternion.identity;

        if (postProfileInst)
        {
            // The cutscene profile is cleared before its instance is destroyed, so the helper is
            // not left holding a destroyed profile.
            PostProcessProfileHelper.SetCutscenePostProfile(null);
            Destroy(postProfileInst);
        }

        // This runs whether or not an instance existed, returning every blender to its initial
        // state.
        foreach (VolumeProfileBlender vpb in PostProcessProfileHelper.vpbs)
        {
            vpb.Init();
        }
    }

    public override bool _OnInit()
    {
        base._OnInit();

        // Instantiate makes a copy, so changes a scene makes, such as the vignette colour, do not
        // touch the postProfile asset. postProfile has to be set for this to succeed.
        postProfileInst = Instantiate(postProfile);

        PostProcessProfileHelper.SetCutscenePostProfile(postProfileInst);

        return true;
    }

    public override void _OnFree()
    {
        base._OnFree();
    }

    public override void _OnOpen()
    {
        base._OnOpen();
    }

    public override void _OnClose()
    {
        base._OnClose();
    }

    public override void _OnUpdate()
    {
        base._OnUpdate();

        // UpdateSubtitle is empty here. A subclass that overrides it has it called on every update
        // through base._OnUpdate.
        this.UpdateSubtitle();
    }

    public override void _OnLateUpdate()
    {
        base._OnLateUpdate();
    }

    public virtual void Abort()
    {
        director.controller.cmd.AbortInto();
    }

    /// <summary>
    /// 用于lightmap烘培，在cutscene中强制灯光方向
    /// </summary>
    public void ForceLightDirection()
    {
        // With RenderSettings.sun cleared, the direction passed to CoverAmbientProbeManager is
        // what sets the lighting.
        RenderSettings.sun = null;
        CoverAmbientProbeManager.lightDirection = this.lightDirection;
    }

    /// <summary>
    /// 同步过场时间和BGM
    /// </summary>
    public void SyncTimeWithBGM(float bgmTime)
    {
        var source = VFAudio.VFAudioManager.instance.AudioSourceManager.BGMAudioSource.source;
        var last = source.timeSamples;
        var current = (int)(bgmTime * source.clip.frequency);
        source.timeSamples = current;
        // The BGM jumps to bgmTime, and both clocks shift by the same jump. At 48000 Hz, moving
        // from sample 96000 to bgmTime 2.5 (sample 120000) adds 0.5 s to time and to startTime. A
        // backward jump subtracts instead.
        this.time += (current - last) / (float)source.clip.frequency;
        this.startTime += (current - last) / (float)source.clip.frequency;
    }

    public void SetPlayerTheme(VectorLF3 uPos, Vector4 param, int theme)
    {
        this.playerThemePos = uPos;
        this.playerThemeParam = param;
        this.playerTheme = theme;
    }

    // The director's music plays along the cutscene: started at the cutscene's time when it isn't playing.
    public void SetPlayAmbientMusic(float cutsceneTime, float sceneTime)
    {
        AudioSource bgm = this.director.bgmAudio;
        // Nothing happens without a music source or clip, or while it is already playing, so a
        // running track is never restarted or moved.
        if (bgm == null || bgm.clip == null || bgm.isPlaying)
        {
            return;
        }
        // The start point is clamped to the clip length. A 90 s clip asked to start at 120 s
        // starts at 90 s.
        bgm.time = Mathf.Min(cutsceneTime, bgm.clip.length);
        bgm.Play();
    }

    /// <summary>
    /// 显示过场字幕
    /// </summary>
    public virtual void UpdateSubtitle()
    {

    }

    public virtual void UpdateCameraPose()
    {
        // camPose is sent to the clients from the manager's send stack before it tries to take a
        // camera.
        camPose.PutToClients(director.cutsceneManager.userSendStack, director.clients, false);
        camPose.TryAssignCamera();

        // A camPose with an active transform replaces the paths entirely, including field of view
        // and near clip plane.
        if (camPose.transform && camPose.transform.gameObject.activeInHierarchy)
        {
            GameCamera.main.transform.position = camPose.position;
            GameCamera.main.transform.rotation = camPose.rotation;
            GameCamera.main.fieldOfView = camPose.fieldOfView;
            GameCamera.main.nearClipPlane = camPose.nearClipPlane;
        }
        else
        {
            // Once time passes the camera path's duration, the camera keeps its last pose apart
            // from shake.
            if (time < cameraPath.GetPathDuration())
            {
                // Both points are raised by 4 on y. Each path is sampled at time over its own
                // duration, so at 5 s paths of 10 s and 20 s are read at 0.5 and 0.25.
                GameCamera.main.transform.position = cameraPath.GetPathPosition(time / cameraPath.GetPathDuration()) + new Vector3(0, 4, 0);
                GameCamera.main.transform.LookAt(targetPath.GetPathPosition(time / targetPath.GetPathDuration()) + new Vector3(0, 4, 0));
                // After LookAt, the camera is rolled about its own forward axis by its current z
                // angle plus the roll curve at this time.
                GameCamera.main.transform.RotateAround(GameCamera.main.transform.position, GameCamera.main.transform.forward, GameCamera.main.transform.eulerAngles.z + rollCurve.Evaluate(
                    time));
                GameCamera.main.fieldOfView = fovCurve.Evaluate(time);
            }
        }

        Vector3 eulerAngles = GameCamera.main.transform.eulerAngles;
        // The shake period is the time of the shake curve's last key, or 0 if the curve has no
        // keys.
        float shakePeriod = shakeCurve.length > 0 ? shakeCurve[shakeCurve.length - 1].time : 0.0f;
        // The shake repeats every period. With a 0.5 s period, 1.2 s after shaking began the curve
        // is read at 0.2 s. The offset is added to roll only while director.shaking is set.
        eulerAngles.z += director.shaking ? shakeCurve.Evaluate(((Time.time - director.shakeStartTime) % shakePeriod)) : 0.0f;
        GameCamera.main.transform.eulerAngles = eulerAngles;

        // The player's targetPos follows the camera, except when the camera sits exactly at
        // PlanetGrid.zero.
        if (GameCamera.main.transform.position != PlanetGrid.zero)
        {
            GameMain.mainPlayer.targetPos = GameCamera.main.transform.position;
        }
    }

    // Set by a scene whose animation loops from here on.
    [HideInInspector] public bool loopAnimation;

    // The star simulator the scene's view is set at.
    [HideInInspector] public int starSimulatorId;

    // The scene ends now; the cutscene goes on to the next.
    public void Kill()
    {
        // Closing runs through the usual close path rather than destroying the scene directly.
        this._Close();
    }
}
