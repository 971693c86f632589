using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.Video;


public class UIStarmap : ManualBehaviour
{
	[SerializeField] public UIStarmapPlanet planetUIPrefab;
	[SerializeField] public UIStarmapStar starUIPrefab;
	[SerializeField] public UIStarmapDFHive dfHiveUIPrefab;
	[SerializeField] public GameObject starmapObjectGroup;
	[SerializeField] public GameObject starmapScreenUI;
	[SerializeField] public Camera screenCamera;
	[SerializeField] public StarmapCamera screenCameraController;
	[SerializeField] public Camera gizmoCamera;
	[SerializeField] public Material[] gizmoMats;
	[SerializeField] public Transform gizmoTransform;
	[SerializeField] public Renderer starmapBaseGrid;
	[SerializeField] public CanvasGroup screenCanvas;
	[SerializeField] public RawImage screenImage;
	[SerializeField] public UIButton northButton;
	[SerializeField] public UIButton lockNorthButton;
	[SerializeField] public UIButton lockRotationButton;
	[SerializeField] public UIButton lockPositionButton;
	[SerializeField] public RawImage gizmoImage;
	[SerializeField] public Transform playerTrack;
	[SerializeField] public Text playerNameText;
	[SerializeField] public RectTransform cursorViewTrans;
	[SerializeField] public Text cursorViewText;
	[SerializeField] public GameObject cursorBgGroup;
	[SerializeField] public GameObject cursorFunctionGroup;
	[SerializeField] public UIButton cursorFunctionButton1;
	[SerializeField] public UIButton cursorFunctionButton2;
	[SerializeField] public UIButton cursorFunctionButton3;
	[SerializeField] public RectTransform cursorFunctionIcon1;
	[SerializeField] public Text cursorFunctionText1;
	[SerializeField] public RectTransform cursorRightDeco;
	[SerializeField] public UIButton fastTravelButton;
	[SerializeField] public CanvasGroup fastTravelTip;
	[SerializeField] public Image fastTravelRightClickCircle;
	[SerializeField] public Text fastTravelRightClickTip;
	[SerializeField] public RectTransform navLockImgRect;

	[SerializeField] public Text galaxyCalcDebugText;
	[SerializeField] public LineRenderer routeSelectLine;

	public object cursorViewDisplayObject;
	public List<UIStarmapPlanet> planetUIPool;
	public List<UIStarmapDFHive> dfHiveUIPool;
	[NonSerialized] public UIStarmapStar[] starUIs;
	[NonSerialized] public UIStarmapPlanet[] planetUIs;
	[NonSerialized] public UIStarmapDFHive[] dfHiveUIs;
	public GalaxyData galaxy;
	public SpaceSector spaceSector;
	StarData currentStarSystem;

	public event Action onFocusTargetChange;
	public bool mouseOnGizmo;
	public float fastTravelTime;
	public int routeSelectMode;

	[NonSerialized] public UIStarmapStar mouseHoverStar;
	[NonSerialized] public UIStarmapPlanet mouseHoverPlanet;
	[NonSerialized] public UIStarmapDFHive mouseHoverHive;
	[NonSerialized] public int mouseHoverEnemyId;

	[NonSerialized] public UIStarmapStar focusStar;
	[NonSerialized] public UIStarmapPlanet focusPlanet;
	[NonSerialized] public UIStarmapDFHive focusHive;
	[NonSerialized] public int focusEnemyId;

	[NonSerialized] public VectorLF3 viewTargetLPos;
	[NonSerialized] public VectorLF3 viewTargetLPosWanted;
	[NonSerialized] public Quaternion viewTargetLRot;
	[NonSerialized] public Quaternion viewTargetLRotWanted;

	[NonSerialized] public PlanetData viewPlanet;
	[NonSerialized] public StarData viewStar;
	[NonSerialized] public EnemyDFHiveSystem viewHive;
	[NonSerialized] public Player viewPlayer;

	[NonSerialized] public bool lockRotation;
	[NonSerialized] public bool lockNorth;

	

	public static VectorLF3 viewTargetStatic;
	public float viewDamp;
	public const double kScaleFactor = 0.00025;

	RenderTexture gizmoRenderTexture;
	RenderTexture starmapRenderTexture;

	public float targetAlpha;
	public float modeEnterTime;
	public static bool isChangingToMilkyWay;

	Action focusTargetChangeHandler;

	public bool forceUpdateCursorView;
	public Vector3 fastTravelRightDownMousePos;
	public float fastTravelRightDownTime;
	public bool fastTravelRightPressing;
	public VectorLF3 fastTravelRightTarget;
	public StarData fastTravelRightTargetStar;
	public PlanetData fastTravelRightTargetPlanet;

	public double _managedTime;

	public double _lastClickTime;

	// The starmap's view mode, the game UI it draws into, and the shader of its grid.
	public int mode;
	public UIGame game;
	public Shader camGridShader;

	// The widest field of view of the starmap camera.
	public static float maxFOV = 60f;

	// The planets whose moons' orbits are shown.
	public static HashSet<int> expandedOrbitIds = new HashSet<int>();

	// A new galaxy is searched for: the view of the old one is forgotten.
	public static void _OnSearch()
	{
		UIStarmap.expandedOrbitIds.Clear();
		UIStarmap.viewTargetStatic = VectorLF3.zero;
	}

	// The points marked on the starmap.
	public UIPointMarker pointMarker = new UIPointMarker();

	// The icon of the player's cursor on the starmap's screen.
	[SerializeField] public Image playerMagicCursorIcon;

	// The starmap's view of the planet (null while the starmap shows none of it).
	public UIStarmapPlanet GetPlanetUIF(PlanetData planet)
	{
		if (this.planetUIs == null || planet == null)
		{
			return null;
		}
		foreach (UIStarmapPlanet planetUI in this.planetUIs)
		{
			if (planetUI != null && planetUI.planet == planet)
			{
				return planetUI;
			}
		}
		return null;
	}

	// The icon set of the map's icons.
	public IconSet iconSet = new IconSet();

	// The map's command: idle, or warping toward the warp commands placed.
	public enum CommandState
	{
		Idle,
		Warping
	}

	public UIStarmap.CommandState commandState;

	public List<VectorLF3> warpCommands = new List<VectorLF3>();

	// A warp command toward the place: the only one, or added after those placed.
	public void PlaceWarpCommand(VectorLF3 position, bool addOrdinal)
	{
		if (!addOrdinal)
		{
			this.warpCommands.Clear();
		}
		this.warpCommands.Add(position);
	}

	public void SetWarp(bool warping)
	{
		this.commandState = warping ? UIStarmap.CommandState.Warping : UIStarmap.CommandState.Idle;
	}
}
