/*
 * ManualBehaviour that gathers cutscene state: background music audio, demo GameData, camera pose
 * blending and shake, a post-processing profile, subtitle text, the CutsceneExecutor array, black
 * and white splash overlays with their alphas, world references, starmap objects, playback flags
 * and four model index constants. It declares no methods, so every value here is plain storage.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

public class CutsceneDirector : ManualBehaviour
{
	/// <summary>
	/// The field is public but hidden from the Inspector, so Unity still serializes it but it
	/// cannot be edited there.
	/// </summary>
	[HideInInspector]
	public AudioSource bgmAudio;

	public GameData demoGamedata;

	public CameraPoseBlender camPoseBlender;

	public ShakeFXPoser camShakePoser;

	public Transform CamPoserGroup;

	public PostProcessingProfile cineProfile;

	public bool useResourcePostProfile;

	public Text subtitleText;

	public CutsceneExecutor[] scenes;

	public CanvasGroup blackSplash;

	public CanvasGroup whiteSplash;

	public float blackSplashAlpha;

	public float whiteSplashAlpha;

	/// <summary>
	/// In the Unity Inspector, right-clicking this field shows an Apply item that calls
	/// SetDebugScene.
	/// </summary>
	[ContextMenuItem("Apply", "SetDebugScene")]
	public int debugSceneIndex;

	public PlanetData localPlanet;

	public StarData localStar;

	public PlanetFactory factory;

	public SpaceSector sector;

	public EnemyDFHiveSystem hive;

	public GameObject starmapGroup;

	public GameObject[] inActiveStarmapObjects;

	public GameObject virtualStarmap;

	public Vector3 playerFixPos;

	public int index;

	public int _debugSceneIndex;

	public bool playing;

	public bool forceClearUnitHatred;

	public PlayerController controller;

	public GSCutsceneManager cutsceneManager;

	public CameraPoser[] clients;

	public Camera mainCamera;

	public bool shaking;

	public float shakeStartTime;

	public const int kHumpbackModelIndex = 284;

	public const int kCoreModelIndex = 273;

	public const int kWarshipFModelIndex = 452;

	public const int kWarshipAModelIndex = 451;
}
