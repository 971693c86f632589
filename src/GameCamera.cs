/*
 * Drives the main Unity camera from a set of camera posers. Awake publishes this component and its
 * Camera through the static instance and main properties and seeds the targets and posers, and
 * OnDestroy clears them. Logic calculates the targets, offsets and mode posers, then advances
 * gameBlender and finalBlender. PostLogic resolves finalBlender and the final offset. LateUpdate
 * runs the screenshot helper's Update, then FrameLogic, which writes finalPoser's lens and pose
 * onto the camera, then the helper's LateUpdate. Update sets cursor lock and visibility from the
 * static sceneIndex.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public partial class GameCamera : MonoBehaviour
{
    // 摄像机实例
    static Camera mainCamera;
    /// <summary>
    /// Set in Awake and set back to null in OnDestroy, so it is null before the first Awake and
    /// after destruction. Static code here, such as CaptureHDScreenshot, reads it.
    /// </summary>
    public static Camera main
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => mainCamera;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => mainCamera = value;
    }
    // 全局实例
    static GameCamera _instance;
    public static GameCamera instance
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => _instance;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => _instance = value;
    }
    // 全局摄像机姿态控制器列表
    List<CameraPoser> _cameraPosers = new List<CameraPoser>();
    /// <summary>
    /// Changed only through AddCameraPoser and RemoveCameraPoser in this class; OnDestroy clears
    /// it.
    /// </summary>
    public List<CameraPoser> cameraPosers
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => _cameraPosers;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => _cameraPosers = value;
    }
    [Header("最终摄像机状态")]
    // 游戏中摄像机应用状态
    public CameraPoser finalPoser;
    public CameraPoser debugPoser;
    // 摄像机附加灯源
    public Light camLight;
    // 截图脚本
    public HDScreenshot hdScreenshot;
    [Header("目标控制器")]
    // RTS摄像机目标
    public OffsetPoser rtsTarget;
    // RTS摄像机目标偏移
    public FixedPoser rtsTargetOffset;
    // 动画偏移控制器
    public FixedPoser[] animationOffsets;
    // 建造控制器姿态
    public OffsetPoser buildTarget;
    // 星球控制器目标
    public OffsetPoser globeTarget;
    // 菜单控制器
    public FixedPoser finalMenu;
    // RTS摄像机
    public RTSPoser rtsPoser;
    // 建造摄像机
    public RTSPoser buildPoser;
    // 星球摄像机
    public PlanetPoser planetPoser;
    // 飞船摄像机
    public SailPoser sailPoser;
    // 蓝图摄像机
    public GraticulePoser blueprintPoser;
    // 银河选择摄像机
    public ThirdPersonPoser galaxySelectPoser;
    // 摄像机最终偏转
    public FixedPoser finalOffsetPoser;
    /// <summary>
    /// Static and shared by every instance; the is…Mode properties compare this reference against
    /// each mode's pivot transform.
    /// </summary>
    static Transform _generalTarget;
    /// <summary>
    /// Set to -1 in Awake, which matches none of the scene constants, so Update leaves the cursor
    /// unlocked until a scene index is set.
    /// </summary>
    public static int sceneIndex;
    [Header("效果控制器")]
    public SphereCollisionPoser planetCollisionPoser;
    [Header("融合器")]
    // 最终摄像机状态融合，由若干摄像机状态融合得出
    public CameraPoseBlender finalBlender;
    // 游戏场景摄像机状态融合
    public CameraPoseBlender gameBlender;
    [Header("全局参数")]
    public float generalYaw;
    public float generalPitch;
    public float generalDist;
    public bool sailOverride;
    public bool planetMode;
    // The camera follows the mecha (then the player's controller keeps its own rotation).
    public bool trackingToMecha;
    public int overrideGameMode;
    public float rtsFocusLR;
    public float rtsFocusT;
    // 用于射线检测的层遮罩集预设
    public LayerMaskPreset menuLayerMask;         // 菜单场景
    public LayerMaskPreset gameLayerMask;         // 游戏场景
    public LayerMaskPreset combatCutsceneLayerMask;            // 战斗开场动画
    public LayerMaskPreset galaxySelectLayerMask;  // 银河选择场景
    // 各游戏场景枚举索引
    public const int MENU_SCENE = 0;
    public const int GAME_SCENE = 1;
    public const int GALAXY_SELECT_SCENE = 2;
    public const int COMBAT_CUTSCENE = 3;
    public const int MILKY_WAY_SCENE = 4;
    // 各摄像机状态枚举索引
    public const int RTS_MODE = 0;
    public const int BUILD_MODE = 1;
    public const int PLANET_MODE = 2;
    public const int SAIL_MODE = 3;
    public const int BLUEPRINT_MODE = 4;

    public void Awake()
    {
        // 设置摄像机实例
        GameCamera.main = this.GetComponent<Camera>();
        // 设置全局实例
        GameCamera.instance = this;
        // The globe target takes the RTS target's surface normal, and the build target starts at
        // the globe target's position and angles.
        globeTarget.normal = rtsTarget.normal;
        sceneIndex = -1;
        buildTarget.position = globeTarget.position;
        buildTarget.eulerAngles = globeTarget.eulerAngles;
        cAnimationOffset = Vector3.zero;
        cAnimationRotation = Quaternion.identity;
        // finalPoser is initialised here and again in Start, after GameMain.instance.OnMainInit
        // has run.
        finalPoser.Init();
        posPower = 1.0f;
        rotPower = 1.0f;
        animPower = 1.0f;
        for (int i = 0; i < animationOffsets.Length; i++)
            animationOffsets[i].Init();
        rtsTargetOffset.Init();
        rtsPoser.Init();
    }
    public void Start()
    {
        this.transform.position = Vector3.zero;
        this.transform.rotation = Quaternion.identity;
        GameMain.instance.OnMainInit();
        finalPoser.Init();
    }
    public void OnDestroy()
    {
        // The screenshot helper is stopped before the reference to it is dropped; the static
        // references are cleared so they no longer point at this destroyed camera.
        hdScreenshot.OnDestroy();
        hdScreenshot = null;
        GameCamera.instance = null;
        GameCamera.main = null;
        cAnimationOffset = Vector3.zero;
        cAnimationRotation = Quaternion.identity;
        // -1 marks the far clip and field of view as not yet taken from a poser.
        cameraFarClip = -1;
        cameraFieldOfView = -1;
        cameraPosers.Clear();
        finalPoser = null;
        debugPoser = null;
        camLight = null;
        rtsTarget = null;
        animationOffsets = null;
        buildTarget = null;
        globeTarget = null;
        finalMenu = null;
        rtsPoser = null;
        buildPoser = null;
        planetPoser = null;
        sailPoser = null;
        blueprintPoser = null;
    }
    public void Update()
    {
        // In the game scene the cursor locks only while VFInput._motionCapture is set. The combat
        // cutscene and Milky Way scenes always lock it. The menu, galaxy select and the initial -1
        // leave it unlocked.
        if (GameCamera.sceneIndex == GameCamera.GAME_SCENE)
        {
            if (VFInput._motionCapture)
                Cursor.lockState = CursorLockMode.Locked;
            else
                Cursor.lockState = CursorLockMode.None;
        }
        else if (GameCamera.sceneIndex == GameCamera.COMBAT_CUTSCENE)
            Cursor.lockState = CursorLockMode.Locked;
        else if (GameCamera.sceneIndex == GameCamera.MILKY_WAY_SCENE)
            Cursor.lockState = CursorLockMode.Locked;
        else
            Cursor.lockState = CursorLockMode.None;
        // The cursor is hidden only when all UI is hidden, the cursor is unlocked and the camera
        // renders no depth texture (depthTextureMode 0); in any other case it is shown.
        if (Configs.hideAllUI && Cursor.lockState == CursorLockMode.None && main.depthTextureMode == 0)
            Cursor.visible = false;
        else
            Cursor.visible = true;
    }
    public void LateUpdate()
    {
        // The screenshot Update runs before the camera is posed, and the screenshot LateUpdate
        // runs after it.
        hdScreenshot.Update();
        FrameLogic();
        hdScreenshot.LateUpdate();
    }
    public void FrameLogic()
    {
        finalPoser.Calculate();
        // In the menu scene finalMenu follows the computed pose, so it holds the latest view.
        if (GameCamera.sceneIndex == GameCamera.MENU_SCENE)
        {
            finalMenu.position = finalPoser.position;
            finalMenu.eulerAngles = finalPoser.eulerAngles;
        }
        // 最终摄像机状态融合器已由各状态控制器融合完毕，进行状态设置
        cameraFarClip = finalPoser.farClip;
        cameraFieldOfView = finalPoser.fieldOfView;
        // While a capture is pending, the camera uses the target image's aspect, 0.8 of the
        // poser's field of view and the poser's far plane. It also takes a local position and
        // Euler angles directly instead of calling ApplyPose.
        if (hdScreenshot.preparing)
        {
            Quaternion rotation = finalPoser.rotation;
            float farClip = finalPoser.farClip;
            // Float division of the target size: 1920×1080 gives 1.78, which is not below 1.6, so
            // the full height offset is used; 1280×1024 gives 1.25, so the offset is scaled by
            // 0.6.
            float num = (float)hdScreenshot.targetWidth / hdScreenshot.targetHeight;
            main.aspect = num;
            main.fieldOfView = finalPoser.fieldOfView * 0.8f;
            main.farClipPlane = farClip;
            if (num < 16f / 10f)
            {
                // Height offset from the far plane and half the field of view: far 1000 and field
                // of view 60 give 1000 × 0.1 × sin 30° = 50, or 30 for a narrower image. Only y is
                // written, so x and z keep tmp_origin's earlier values.
                tmp_origin.y = farClip * 0.1f * Mathf.Sin(finalPoser.fieldOfView * 0.5f * Mathf.Deg2Rad) * 0.6f;
            }
            else
            {
                tmp_origin.y = farClip * 0.1f * Mathf.Sin(finalPoser.fieldOfView * 0.5f * Mathf.Deg2Rad);
            }
            main.transform.localPosition = tmp_origin;
            main.transform.localEulerAngles = finalPoser.eulerAngles;
        }
        else
        {
            // The normal path uses the screen aspect and the cached far clip and field of view,
            // then lets finalPoser place the camera.
            main.aspect = cameraAspect;
            main.fieldOfView = cameraFieldOfView;
            main.farClipPlane = cameraFarClip;
            finalPoser.ApplyPose();
            // Only in player builds, not in the editor, the player's inspect action is determined
            // each frame after the pose is applied; GameMain.mainPlayer and its controller must
            // exist then.
            if (!Application.isEditor)
                GameMain.mainPlayer.controller.actionInspect.Determine(2f, -8388609, true);
        }
        // The viewport is reset to the full screen on every frame, whichever branch ran.
        main.rect = new Rect(0, 0, 1, 1);
    }
    // 添加摄像机姿态控制器
    public void AddCameraPoser(CameraPoser poser)
    {
        // Adding the same poser twice stores it twice.
        cameraPosers.Add(poser);
    }
    // 移除摄像机姿态控制器
    public void RemoveCameraPoser(CameraPoser poser)
    {
        // List.Remove takes out only the first match and does nothing when the poser is absent.
        cameraPosers.Remove(poser);
    }
    /// <summary>
    /// Reaches the screenshot helper through the static main camera, so main must be set and carry
    /// a GameCamera component.
    /// </summary>
    public static void CaptureHDScreenshot(int _width, int _height, string _filename, string _path)
    {
        GameMain.mainPlayer.mecha.SetGuardedMechaShadowShadow();
        mainCamera.GetComponent<GameCamera>().hdScreenshot.PrepareHDScreenshot(_width, _height, _filename, _path);
    }
    /// <summary>
    /// Stores the camera's current world pose in finalMenu, then requests a 512×512 capture into
    /// the game data path. The name "0" becomes only the texture's name, because HDScreenshot names
    /// the file by time.
    /// </summary>
    public static void CaptureSaveScreenshot()
    {
        GameCamera.instance.finalMenu.position = GameCamera.main.transform.position;
        GameCamera.instance.finalMenu.eulerAngles = GameCamera.main.transform.eulerAngles;
        GameMain.mainPlayer.mecha.SetGuardedMechaShadowShadow();
        mainCamera.GetComponent<GameCamera>().hdScreenshot.PrepareHDScreenshot(512, 512, "0", DSPGame.gameDataPath);
    }
    /// <summary>
    /// Both overloads end in CaptureHDScreenshot with the game data path.
    /// </summary>
    public static void CaptureScreenshot(int width, int height)
    {
        CaptureScreenShot(width, height, "0");
    }
    public static void CaptureScreenShot(int width, int height, string filename)
    {
        CaptureHDScreenshot(width, height, filename, DSPGame.gameDataPath);
    }
    // 全局Transform
    // The camera follows the object selected (the transform given, none: the general target stays).
    public static void FollowSelectObj(Transform target, bool follow)
    {
        // A false follow also keeps the current general target.
        if (follow && target != null)
        {
            GameCamera.generalTarget = target;
        }
    }

    public static Transform generalTarget
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => _generalTarget;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => _generalTarget = value;
    }
    /// <summary>
    /// Each mode check is a reference comparison with generalTarget. isSailMode dereferences
    /// GameMain.mainPlayer, so it needs a player.
    /// </summary>
    public bool isRtsMode
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => GameCamera.generalTarget == rtsTarget.transform;
    }
    public bool isBuildMode
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => GameCamera.generalTarget == buildTarget.transform;
    }
    public bool isPlanetMode
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => GameCamera.generalTarget == globeTarget.transform;
    }
    public bool isSailMode
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => GameCamera.generalTarget == GameMain.mainPlayer.mecha.sailAnimator.transform;
    }
    public bool isBlueprintMode
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => GameCamera.generalTarget == BlueprintTweenManager.cameraPivot;
    }
    /// <summary>
    /// Returns every third-person pose to its start. rtsPoser.ResetVars only clears weight, so the
    /// offset below reads the poser's current altitude.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ResetAll3rdPersonCameraPoses()
    {
        rtsPoser.ResetVars();
        rtsTarget.position = Vector3.zero;
        rtsTarget.eulerAngles = new Vector3(60f, 0f, 0f);
        // With the splash panel active the offset is altitude × 0.04: an altitude of 20 gives 0.8;
        // without the panel it is zero.
        rtsTargetOffset.position = new Vector3(0f, UISplashPanel.active ? (0.8f / 20f * rtsPoser.altitude) : 0f, 0f);
        rtsTargetOffset.eulerAngles = Vector3.zero;
        rtsFocusLR = 0f;
        rtsFocusT = 0f;
        buildPoser.ResetVars();
        buildTarget.position = Vector3.zero;
        buildTarget.eulerAngles = new Vector3(60f, 0f, 0f);
        planetPoser.ResetVars();
        globeTarget.position = Vector3.zero;
        globeTarget.eulerAngles = new Vector3(60f, 0f, 0f);
        sailPoser.ResetVars();
        finalOffsetPoser.position = new Vector3(0f, UISplashPanel.active ? 0.25f : 0f, 0f);
        finalOffsetPoser.eulerAngles = Vector3.zero;
        // These defaults are what SetReady passes to the posers through their Sync calls: yaw 0,
        // pitch 30, distance 15.
        generalYaw = 0.0f;
        generalPitch = 30.0f;
        generalDist = 15.0f;
        finalMenu.position = new Vector3(0f, UISplashPanel.active ? 0.25f : 0f, 0.25f);
        finalMenu.eulerAngles = Vector3.zero;
        galaxySelectPoser.leftRight = 0f;
        galaxySelectPoser.topDown = 0f;
    }
    // 将各状态设置为就绪
    public void SetReady()
    {
        // Copies the general yaw, pitch and distance into the RTS, build and sail posers, and
        // marks the three offset targets to sync.
        rtsPoser.Sync();
        rtsTarget.sync = true;
        buildPoser.Sync();
        buildTarget.sync = true;
        globeTarget.sync = true;
        sailPoser.Sync();
    }
    public Vector3 animationOffset
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => cAnimationOffset;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => cAnimationOffset = value;
    }
    public Quaternion animationRotation
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => cAnimationRotation;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        set => cAnimationRotation = value;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Logic()
    {
        // 摄像机各状态控制器逻辑
        rtsTarget.Calculate();
        // Targets and offsets are calculated before the posers that orbit them, because RTSPoser
        // reads its target's position and rotation. The game blender then advances before the
        // final blender.
        rtsTargetOffset.Calculate();
        for (int i = 0; i < animationOffsets.Length; i++)
            animationOffsets[i].Calculate();
        rtsPoser.Calculate();
        buildPoser.Calculate();
        planetPoser.Calculate();
        sailPoser.Calculate();
        blueprintPoser.Calculate();
        // 摄像机状态融合器逻辑
        gameBlender.TransitionForward(UnityGame.smoothDeltaTime);
        // 摄像机整体状态融合器逻辑
        finalBlender.TransitionForward(UnityGame.smoothDeltaTime);
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void PostLogic()
    {
        // finalBlender calculates a nested blender first when that blender leads, then the final
        // offset is applied.
        finalBlender.Calculate();
        finalOffsetPoser.Calculate();
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SyncForSailMode()
    {
        // Input-inside-UI checks are off only while this snap runs.
        enableCheckInsideUI = false;
        sailPoser.Sync();
        sailPoser.Calculate();
        // The mode constants index gameBlender.weights: SAIL_MODE 3 is set to 1, and the other
        // weights are left as they are.
        gameBlender.weights[GameCamera.SAIL_MODE] = 1;
        // Three steps of 0.1 seconds move each blender's progress by 0.3 / blendTime: a blendTime
        // of 0.3 or less completes the change, and the calculation that follows picks the lead
        // source.
        for (int i = 0; i < 3; i++)
        {
            gameBlender.TransitionForward(0.1f);
            finalBlender.TransitionForward(0.1f);
        }
        gameBlender.Calculate();
        enableCheckInsideUI = true;
    }
    /// <summary>
    /// Static settings shared by every GameCamera.
    /// </summary>
    public static float camRotSensX;
    public static float camRotSensY;
    public static float camZoomSens;
    public static bool screenshotFovPreview;
    public static float screenshotFovX;
    public static float screenshotAspect;
    public float projXBias;
    // 动画偏移与旋转
    public Vector3 cAnimationOffset;
    public Quaternion cAnimationRotation = Quaternion.identity;
    // 位置、旋转与动画的作用强度
    public float posPower = 1f;
    public float rotPower = 1f;
    public float animPower = 1f;
    // 本帧应用到摄像机的远裁剪面与视场角
    public float cameraFarClip = -1f;
    /// <summary>
    /// Both hold -1 until the first FrameLogic call.
    /// </summary>
    public float cameraFieldOfView = -1f;
    // 截图时摄像机的局部原点
    public Vector3 tmp_origin;
    // 是否检查摄像机处于界面之内
    public bool enableCheckInsideUI = true;
    // 是否接受输入
    public bool enableInput = true;
    // 正交投影时星球视场角的修正系数
    public float planetOrthographicCorrector = 1f;
    // 星图摄像机是否以绝对方向观察
    public static bool absolute;

    // The camera may be reset (off once a fatal error is shown).
    public static bool m_EnableResetCamera = true;
    // 屏幕宽高比
    public float cameraAspect
    {
        // Screen width over height: 1920×1080 gives 1.78. A screen height of 0 gives 1.
        get => (Screen.height > 0) ? ((float)Screen.width / (float)Screen.height) : 1f;
    }
    // 主角的建造操作，没有时为空
    public PlayerAction_Build GetBuildActionOrNull()
    {
        // Null when there is no main player or no controller; otherwise whatever the controller
        // holds.
        Player player = GameMain.mainPlayer;
        return (player != null && player.controller != null) ? player.controller.actionBuild : null;
    }

	// The near clip distance for a camera at the distance.
	public static float CALC_NEAR_DIST(float dist)
	{
		// One hundredth of the distance, never below 0.1: a distance of 50 gives 0.5, and a
		// distance of 5 gives 0.1.
		return Mathf.Max(dist * 0.01f, 0.1f);
	}
}
