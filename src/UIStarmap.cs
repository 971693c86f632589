/*
 * Builds and drives the starmap screen: on opening it makes a star UI for every star of the
 * galaxy, and it shows planet and hive UIs only for the one star being viewed. Clicks on star,
 * planet and hive UIs come back through SetFocus, which may switch the viewed star, sets the
 * wanted view position and refreshes the cursor view. UpdateCursorView runs every frame, shows
 * whatever is hovered or else whatever is focused, and skips its work while that object is
 * unchanged. Planet and hive UIs are kept in pools between view changes, while star UIs are
 * destroyed on close. The map also holds a list of warp commands and a state flag for them.
 */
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

	/// <summary>
	/// The star, planet or hive UI the cursor view last showed, or null; UpdateCursorView compares
	/// against it so it can skip redrawing.
	/// </summary>
	public object cursorViewDisplayObject;
	/// <summary>
	/// Closed planet and hive UIs waiting for reuse; SetViewStar takes from the end of each list,
	/// so the UI closed last is reused first.
	/// </summary>
	public List<UIStarmapPlanet> planetUIPool;
	public List<UIStarmapDFHive> dfHiveUIPool;
	/// <summary>
	/// Indexed like galaxy.stars; the array is null while the starmap is closed.
	/// </summary>
	[NonSerialized] public UIStarmapStar[] starUIs;
	/// <summary>
	/// Parallel to viewStar.planets; empty when no star is viewed.
	/// </summary>
	[NonSerialized] public UIStarmapPlanet[] planetUIs;
	/// <summary>
	/// Holds one hive UI when the viewed star has a hive in the space sector, else none.
	/// </summary>
	[NonSerialized] public UIStarmapDFHive[] dfHiveUIs;
	public GalaxyData galaxy;
	public SpaceSector spaceSector;
	StarData currentStarSystem;

	/// <summary>
	/// Raised at the end of every SetFocus, after the viewed star and the cursor view have been
	/// updated.
	/// </summary>
	public event Action onFocusTargetChange;
	public bool mouseOnGizmo;
	public float fastTravelTime;
	public int routeSelectMode;

	/// <summary>
	/// Set by the pointer-enter handlers of the star, planet and hive UIs, each of which clears the
	/// other two, so at most one of these three is set at a time.
	/// </summary>
	[NonSerialized] public UIStarmapStar mouseHoverStar;
	[NonSerialized] public UIStarmapPlanet mouseHoverPlanet;
	[NonSerialized] public UIStarmapDFHive mouseHoverHive;
	[NonSerialized] public int mouseHoverEnemyId;

	/// <summary>
	/// SetFocus assigns all three from its arguments; each click handler passes a single non-null
	/// UI.
	/// </summary>
	[NonSerialized] public UIStarmapStar focusStar;
	[NonSerialized] public UIStarmapPlanet focusPlanet;
	[NonSerialized] public UIStarmapDFHive focusHive;
	[NonSerialized] public int focusEnemyId;

	/// <summary>
	/// The origin that the player track is placed relative to; SetFocus writes only the Wanted
	/// value.
	/// </summary>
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
	/// <summary>
	/// Map units per world unit: a player 4000 units from the view target appears 4000 × 0.00025 =
	/// 1 unit from the map origin.
	/// </summary>
	public const double kScaleFactor = 0.00025;

	RenderTexture gizmoRenderTexture;
	RenderTexture starmapRenderTexture;

	public float targetAlpha;
	public float modeEnterTime;
	public static bool isChangingToMilkyWay;

	Action focusTargetChangeHandler;

	/// <summary>
	/// Makes the next UpdateCursorView redraw even when the shown object is the same as before.
	/// </summary>
	public bool forceUpdateCursorView;
	public Vector3 fastTravelRightDownMousePos;
	public float fastTravelRightDownTime;
	public bool fastTravelRightPressing;
	public VectorLF3 fastTravelRightTarget;
	public StarData fastTravelRightTargetStar;
	public PlanetData fastTravelRightTargetPlanet;

	public double _managedTime;

	public double _lastClickTime;

	public override void _OnRegEvent()
	{
		this.cursorFunctionButton1.onClick += this.OnCursorFunction1Click;
		this.cursorFunctionButton2.onClick += this.OnCursorFunction2Click;
	}

	public override void _OnUnregEvent()
	{
		this.cursorFunctionButton1.onClick -= this.OnCursorFunction1Click;
		this.cursorFunctionButton2.onClick -= this.OnCursorFunction2Click;
	}

	// The starmap opens on the running game's galaxy: a star UI for each star, the planets and hives of the local
	// star, and the player's track and name.
	public override void _OnOpen()
	{
		this.game = UIRoot.instance.uiGame;
		this.galaxy = GameMain.galaxy;
		this.spaceSector = GameMain.spaceSector;
		this.viewPlayer = GameMain.mainPlayer;
		// Slot i holds the UI for galaxy.stars[i].
		this.starUIs = new UIStarmapStar[this.galaxy.starCount];
		for (int i = 0; i < this.galaxy.starCount; i++)
		{
			UIStarmapStar starUI = UnityEngine.Object.Instantiate<UIStarmapStar>(this.starUIPrefab, this.starUIPrefab.transform.parent);
			starUI.starmap = this;
			starUI.star = this.galaxy.stars[i];
			starUI.gameHistory = GameMain.history;
			starUI._Open();
			this.starUIs[i] = starUI;
		}
		this.playerNameText.text = AccountData.me.userName;
		this.mouseHoverStar = null;
		this.mouseHoverPlanet = null;
		this.mouseHoverHive = null;
		this.focusStar = null;
		this.focusPlanet = null;
		this.focusHive = null;
		this.modeEnterTime = Time.time;
		this.SetViewStar(GameMain.localStar);
		// Without forcing, a null shown object would equal the null display object left by
		// _OnClose, and the cursor view's active state would never be set.
		this.forceUpdateCursorView = true;
		this.UpdateCursorView();
	}

	public override void _OnClose()
	{
		// Sends the planet and hive UIs back to their pools before the star UIs are destroyed.
		this.SetViewStar(null);
		if (this.starUIs != null)
		{
			// Star UIs are not pooled, so each opening instantiates them again.
			foreach (UIStarmapStar starUI in this.starUIs)
			{
				starUI._Destroy();
				UnityEngine.Object.Destroy(starUI.gameObject);
			}
		}
		this.starUIs = null;
		this.cursorViewDisplayObject = null;
	}

	public override void _OnUpdate()
	{
		if (this.viewPlayer != null)
		{
			// Example: a player 8000 units along x from the view target sits at local x = 2 on the
			// map.
			this.playerTrack.localPosition = (Vector3)((this.viewPlayer.uPosition - this.viewTargetLPos) * UIStarmap.kScaleFactor);
		}
		// Cheap on most frames because UpdateCursorView returns early when nothing has changed.
		this.UpdateCursorView();
	}

	// The planet and hive UIs show the planets and hives of the star (none for null), from the pools.
	public void SetViewStar(StarData star)
	{
		// The old UIs are closed and pooled before the arrays are replaced, so none is lost or
		// shown twice.
		if (this.planetUIs != null)
		{
			foreach (UIStarmapPlanet planetUI in this.planetUIs)
			{
				planetUI._Close();
				this.planetUIPool.Add(planetUI);
			}
		}
		if (this.dfHiveUIs != null)
		{
			foreach (UIStarmapDFHive hiveUI in this.dfHiveUIs)
			{
				hiveUI._Close();
				this.dfHiveUIPool.Add(hiveUI);
			}
		}
		this.viewStar = star;
		this.currentStarSystem = star;
		// A null star gives a zero-length array, so the loop below never reads star.planets.
		this.planetUIs = new UIStarmapPlanet[(star != null) ? star.planetCount : 0];
		for (int i = 0; i < this.planetUIs.Length; i++)
		{
			UIStarmapPlanet planetUI;
			if (this.planetUIPool.Count > 0)
			{
				planetUI = this.planetUIPool[this.planetUIPool.Count - 1];
				this.planetUIPool.RemoveAt(this.planetUIPool.Count - 1);
			}
			else
			{
				planetUI = UnityEngine.Object.Instantiate<UIStarmapPlanet>(this.planetUIPrefab, this.planetUIPrefab.transform.parent);
			}
			planetUI.starmap = this;
			planetUI.planet = star.planets[i];
			planetUI.gameHistory = GameMain.history;
			planetUI._Open();
			this.planetUIs[i] = planetUI;
		}
		// Hives are looked up by the star's index; a missing sector or hive list means no hive UI.
		EnemyDFHiveSystem hive = (star != null && this.spaceSector != null && this.spaceSector.dfHives != null) ? this.spaceSector.dfHives[star.index] : null;
		this.dfHiveUIs = new UIStarmapDFHive[(hive != null) ? 1 : 0];
		if (hive != null)
		{
			UIStarmapDFHive hiveUI;
			if (this.dfHiveUIPool.Count > 0)
			{
				hiveUI = this.dfHiveUIPool[this.dfHiveUIPool.Count - 1];
				this.dfHiveUIPool.RemoveAt(this.dfHiveUIPool.Count - 1);
			}
			else
			{
				hiveUI = UnityEngine.Object.Instantiate<UIStarmapDFHive>(this.dfHiveUIPrefab, this.dfHiveUIPrefab.transform.parent);
			}
			hiveUI.starmap = this;
			hiveUI.hive = hive;
			hiveUI.gameHistory = GameMain.history;
			hiveUI._Open();
			this.dfHiveUIs[0] = hiveUI;
		}
	}

	// The star, planet or hive that a star, planet or hive UI was clicked on is focused: the view goes to it and
	// shows its star's planets.
	public void OnStarClick(UIStarmapStar starUI)
	{
		this.SetFocus(starUI, null, null);
	}

	public void OnPlanetClick(UIStarmapPlanet planetUI)
	{
		this.SetFocus(null, planetUI, null);
	}

	public void OnHiveClick(UIStarmapDFHive hiveUI)
	{
		this.SetFocus(null, null, hiveUI);
	}

	public void SetFocus(UIStarmapStar starUI, UIStarmapPlanet planetUI, UIStarmapDFHive hiveUI)
	{
		this.focusStar = starUI;
		this.focusPlanet = planetUI;
		this.focusHive = hiveUI;
		// The star is taken from the star UI first, then from the planet's star, then from the
		// hive's star.
		StarData star = (starUI != null) ? starUI.star : ((planetUI != null) ? planetUI.planet.star : ((hiveUI != null) ? hiveUI.hive.starData : null));
		// The planet and hive UIs are rebuilt only when the star changes, so a planet UI passed in
		// from the current star stays in planetUIs.
		if (star != null && star != this.viewStar)
		{
			this.SetViewStar(star);
		}
		this.viewPlanet = (planetUI != null) ? planetUI.planet : null;
		this.viewHive = (hiveUI != null) ? hiveUI.hive : null;
		// A focused hive aims the view at its star's position; when all three arguments are null,
		// the previous target is kept.
		this.viewTargetLPosWanted = (planetUI != null) ? planetUI.planet.uPosition : ((hiveUI != null) ? hiveUI.hive.starData.uPosition : ((star != null) ? star.uPosition : this.viewTargetLPosWanted));
		this.forceUpdateCursorView = true;
		this.UpdateCursorView();
		if (this.onFocusTargetChange != null)
		{
			this.onFocusTargetChange();
		}
	}

	// The cursor view names the star, planet or hive under the cursor, else the focused one; its function buttons
	// act on it.
	public void UpdateCursorView()
	{
		// Hover outranks focus; within each, planet comes before hive, and hive before star.
		object shown = this.mouseHoverPlanet ?? (object)this.mouseHoverHive ?? (object)this.mouseHoverStar ?? (object)this.focusPlanet ?? (object)this.focusHive ?? (object)this.focusStar;
		if (shown == this.cursorViewDisplayObject && !this.forceUpdateCursorView)
		{
			return;
		}
		this.forceUpdateCursorView = false;
		this.cursorViewDisplayObject = shown;
		// With nothing to show, both the name and the function buttons are hidden.
		this.cursorViewTrans.gameObject.SetActive(shown != null);
		this.cursorFunctionGroup.SetActive(shown != null);
		if (shown is UIStarmapPlanet)
		{
			this.cursorViewText.text = ((UIStarmapPlanet)shown).planet.displayName;
		}
		else if (shown is UIStarmapDFHive)
		{
			// Takes the hive UI's own label, which its _OnOpen builds from the star's name.
			this.cursorViewText.text = ((UIStarmapDFHive)shown).nameText.text;
		}
		else if (shown is UIStarmapStar)
		{
			this.cursorViewText.text = ((UIStarmapStar)shown).star.displayName;
		}
		else
		{
			this.cursorViewText.text = string.Empty;
		}
	}

	// The first function button opens the detail of the planet or star in the cursor view.
	public void OnCursorFunction1Click(int obj)
	{
		// Acts on planets and stars only; for a hive or null nothing happens.
		if (this.cursorViewDisplayObject is UIStarmapPlanet)
		{
			this.game.OpenPlanetDetail(((UIStarmapPlanet)this.cursorViewDisplayObject).planet);
		}
		else if (this.cursorViewDisplayObject is UIStarmapStar)
		{
			this.game.OpenStarDetail(((UIStarmapStar)this.cursorViewDisplayObject).star);
		}
	}

	// The second locks the view on it.
	public void OnCursorFunction2Click(int obj)
	{
		// Each `as` gives null for the types that don't match, so at most one argument is set; a
		// null display object clears the focus and keeps the view star and target.
		this.SetFocus(this.cursorViewDisplayObject as UIStarmapStar, this.cursorViewDisplayObject as UIStarmapPlanet, this.cursorViewDisplayObject as UIStarmapDFHive);
	}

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
		// These fields are static, so they outlast each opening of the starmap until this clears
		// them.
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
		// Only the viewed star's planets have UIs, so a planet of any other star gives null.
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
		// Example: placing A, then B with addOrdinal true, gives [A, B]; placing C with addOrdinal
		// false leaves [C].
		if (!addOrdinal)
		{
			this.warpCommands.Clear();
		}
		this.warpCommands.Add(position);
	}

	public void SetWarp(bool warping)
	{
		// Only the state flag changes; the placed warp commands are left as they are.
		this.commandState = warping ? UIStarmap.CommandState.Warping : UIStarmap.CommandState.Idle;
	}
}
