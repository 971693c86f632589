using System;
using UnityEngine;

public class GameMain : MonoBehaviour
{
	public static GameMain instance;

	public static GameData data;

	// The ticks the game ran in the last second, as the speakers advance by them.
	public float instantaneousTps = 60f;

	public static long gameTick;

	public static bool isRunning;

	// The game ticks run since the program started; the game time is frozen; the game runs 120 ticks a second.
	public static int fixedFrameCount;

	public static bool isTimeFreeze;

	public static bool is120UPSFlag;

	public static Version versionCache;

	public static GameScenarioLogic gameScenario;

	public static LegionOnCreep legionOnCreep = new LegionOnCreep();

	public static Action onGameBegin;

	public static Action onUploadMilkyWay;

	public static Action<StarData> onTravelToStar;

	public static Action onItemPickInTrash;

	public static Action<PlanetData> onLandOnPlanet;

	public static Action<PlanetData> onLaunchFromPlanet;

	public static Action<int> onTechUnlocked;

	public static Action onVeinExhausted;

	public static Action<int> onVeinReformed;

	public static Action<int, int, int> onBuild;

	/// <summary>
	/// Whether the running game has its sandbox tools; false while no game runs.
	/// </summary>
	public static bool sandboxToolsEnabled
	{
		get
		{
			return GameMain.data != null && GameMain.data.sandboxToolsEnabled;
		}
		set
		{
			if (GameMain.data != null)
			{
				GameMain.data.sandboxToolsEnabled = value;
			}
		}
	}

	public static GameHistoryData history
	{
		get
		{
			return (GameMain.data != null) ? GameMain.data.history : null;
		}
	}

	public static GameStatData statistics
	{
		get
		{
			return (GameMain.data != null) ? GameMain.data.statistics : null;
		}
	}

	public static GalaxyData galaxy
	{
		get
		{
			return (GameMain.data != null) ? GameMain.data.galaxy : null;
		}
	}

	public static SpaceSector spaceSector
	{
		get
		{
			return (GameMain.data != null) ? GameMain.data.spaceSector : null;
		}
	}

	// The cutscenes' name for the space sector.
	public static SpaceSector space
	{
		get
		{
			return GameMain.spaceSector;
		}
	}

	public static Player mainPlayer
	{
		get
		{
			return (GameMain.data != null) ? GameMain.data.mainPlayer : null;
		}
	}

	public static StarData localStar
	{
		get
		{
			return (GameMain.data != null) ? GameMain.data.localStar : null;
		}
	}

	public static PlanetData localPlanet
	{
		get
		{
			return (GameMain.data != null) ? GameMain.data.localPlanet : null;
		}
	}

	/// <summary>
	/// The game time: its ticks, the clock cool-downs are measured against, and the real time the game began at.
	/// </summary>
	public static GameTime gameTime
	{
		get
		{
			return new GameTime
			{
				tick = GameMain.gameTick,
				realtimeSinceStartup = GameMain.beginRealtime
			};
		}
	}

	public static float beginRealtime;

	// After the listener moves the astros' poses under its sounds: nothing in this build previews astros from them.
	public static void DeterminePreviewings()
	{
	}

	// The main camera of the running game, with its planet atmosphere blur: made when it begins, destroyed when it ends.
	public static MainCamera mainCamera;

	public void Awake()
	{
		GameMain.instance = this;
	}

	// The game's object is made: the UI turns to the game.
	public void Start()
	{
		if (UIRoot.instance != null)
		{
			UIRoot.instance.OnGameMainObjectCreated();
		}
	}

	public void OnDestroy()
	{
		if (GameMain.instance == this)
		{
			GameMain.instance = null;
		}
	}

	/// <summary>
	/// Each frame of a running game is one game tick at the normal speed: the simulation speed multiple (the UPS
	/// tool's) is the game's ticks per frame, its fractions carried over to the next frames.
	/// </summary>
	public void Update()
	{
		if (GameMain.isRunning && GameMain.data != null)
		{
			GameMain.tickCarry += (GameMain.data.gameDesc != null) ? GameMain.data.gameDesc.simSpeedMultiple : 1.0;
			while (GameMain.tickCarry >= 1.0 - 1E-06 && GameMain.isRunning && GameMain.data != null)
			{
				GameMain.tickCarry -= 1.0;
				GameMain.gameTick++;
				GameMain.fixedFrameCount++;
				GameMain.data.GameTick(GameMain.gameTick);
			}
			if (GameCamera.instance != null && GameCamera.instance.isActiveAndEnabled)
			{
				GameCamera.instance.Logic();
			}
		}
	}

	// The part of a game tick that the simulation speed has run up and not yet ticked.
	public static double tickCarry;

	// After the frame's tick the game's renderers take what the local factory holds and draw it on the local planet.
	public void LateUpdate()
	{
		if (GameMain.isRunning && GameMain.data != null)
		{
			VFListener.ListenerUpdate();
			if (GameMain.data.gpuiManager != null)
			{
				GameMain.data.gpuiManager.RefreshFactoryModels(GameMain.localPlanet?.factory);
				GameMain.data.gpuiManager.LateUpdate();
				if (GameMain.localPlanet != null)
				{
					GameMain.data.gpuiManager.Render();
				}
			}
		}
	}

	// The game quits: the running game is saved as the last exit, which the main menu's continue button loads.
	public void OnApplicationQuit()
	{
		if (GameMain.isRunning && !DSPGame.IsMenuDemo)
		{
			GameSave.SaveAsLastExit();
		}
	}

	public void OnMainInit()
	{
		GameMain.gameTick = (GameMain.data != null) ? GameMain.data.gameTick : 0L;
	}

	public bool GetGoalLevelReached(EGoalLevel goalLevel)
	{
		return GameMain.gameScenario != null && GameMain.gameScenario._isGoal && GameMain.gameScenario._goalLevel >= goalLevel;
	}

	/// <summary>
	/// Loads the game saved in the entry's file.
	/// </summary>
	public void LoadSelectedGame(UIGameSaveEntry selected)
	{
		if (selected != null)
		{
			GameSave.LoadCurrentGame(selected.filename);
		}
	}

	/// <summary>
	/// Makes the game data current and starts running it: the GameMain object is created on the first
	/// game, and the tick goes on from the data's tick.
	/// </summary>
	public static void Begin(GameData _data)
	{
		if (GameMain.isRunning)
		{
			GameMain.End();
		}
		if (GameMain.instance == null)
		{
			GameObject gameObject = new GameObject("Game Main");
			gameObject.AddComponent<GameMain>();
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
		GameMain.data = _data;
		GameMain.gameTick = _data.gameTick;
		GameMain.mainCamera = new GameObject("Main Camera", typeof(Camera), typeof(MainCamera)).GetComponent<MainCamera>();
		GameMain.mainCamera.gameObject.AddComponent<PlanetAtmoBlur>().cam = GameMain.mainCamera.GetComponent<Camera>();
		// The audio listener hangs on the main camera.
		VFListener.Init();
		// The game's logics start with the running game: their checks read it through GameMain.
		_data.gameLogic = new GameLogic();
		_data.gameLogic.Init(_data);
		GameMain.gameScenario = new GameScenarioLogic();
		GameMain.gameScenario.Init(_data);
		GameMain.universeSimulator = new GameObject("Universe Simulator").AddComponent<UniverseSimulator>();
		GameMain.isRunning = true;
		GameMain.beginRealtime = Time.realtimeSinceStartup;
		// The scene's game camera wakes with the game, on the local planet's frame, its RTS target on the main
		// player's tracker and its third-person poses reset.
		GameCamera gameCamera = (UIRoot.instance != null) ? UIRoot.instance.uiGame.globemap.gameCamera : null;
		if (gameCamera != null && _data.mainPlayer != null)
		{
			gameCamera.GetComponent<CameraPlanetAux>().planet = _data.localPlanet;
			Transform target = new GameObject("rtsTarget").transform;
			target.SetParent(_data.mainPlayer.controller.posTracker, false);
			gameCamera.rtsTarget._trans = target;
			gameCamera.gameObject.SetActive(true);
			GameCamera.sceneIndex = GameCamera.GAME_SCENE;
			gameCamera.ResetAll3rdPersonCameraPoses();
			gameCamera.SetReady();
		}
		if (GameMain.onGameBegin != null)
		{
			GameMain.onGameBegin();
		}
		if (UIRoot.instance != null)
		{
			UIRoot.instance.OnGameBegin();
		}
	}

	public static void End()
	{
		if (!GameMain.isRunning)
		{
			return;
		}
		GameMain.isRunning = false;
		// The UI closes while the game's data are still there (its windows save what they show).
		if (UIRoot.instance != null)
		{
			UIRoot.instance.OnGameEnd();
		}
		if (GameMain.universeSimulator != null)
		{
			UnityEngine.Object.Destroy(GameMain.universeSimulator.gameObject);
			GameMain.universeSimulator = null;
		}
		if (GameMain.gameScenario != null)
		{
			GameMain.gameScenario.Free();
			GameMain.gameScenario = null;
		}
		if (GameMain.data != null)
		{
			GameMain.data.Destroy();
			GameMain.data = null;
		}
		GameMain.gameTick = 0L;
		UnityEngine.Object.Destroy(GameMain.mainCamera.gameObject);
		GameMain.mainCamera = null;
		if (GameCamera.instance != null)
		{
			GameCamera.instance.gameObject.SetActive(false);
		}
	}

	// The star in view changed: its sphere.
	public static event Action<DysonSphere> onViewStarChange;

	// The screen resolution changed this frame.
	public static bool resolutionChanged;

	// The game runs (GameMain.isRunning, read through the instance).
	public bool running
	{
		get
		{
			return GameMain.isRunning;
		}
	}

	// The universe around the player, made when a game begins and destroyed when it ends.
	public static UniverseSimulator universeSimulator;

	// The icons of the map markers: signal icons, and brush icons from 0x4000 up.
	public static BeaconManager.InspectorIconsManager.MarkerIconSet iconSet = new BeaconManager.InspectorIconsManager.MarkerIconSet();

	// The game's time in ticks (its tick count).
	public static long timei
	{
		get
		{
			return GameMain.gameTick;
		}
	}

	// The space sector, as the control panel's dispenser route list names it.
	public static SpaceSector sector
	{
		get
		{
			return GameMain.spaceSector;
		}
	}
}
