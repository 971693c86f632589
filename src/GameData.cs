/*
 * Groups the state of one save into a single class made only of fields, with no methods. Any code
 * that loads, saves or runs the game reads and writes these fields directly, so no call order is
 * imposed here.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class GameData
{
    /// <summary>
    /// Patch identifiers run from 1 to 20 in steps of one, and each value is distinct.
    /// </summary>
    public const int PATCH_UPGRADE_PC = 1;
    public const int PATCH_UPGRADE_ANIM = 2;
    public const int PATCH_UPGRADE_MONITOR = 3;
    public const int PATCH_LAB_INC_ERROR = 4;
    public const int PATCH_GAMMA_INC_ERROR = 5;
    public const int PATCH_ADVMINER_BUG = 6;
    public const int PATCH_UPGRADE_DISPENSER_AND_STATION = 7;
    public const int PATCH_CARRYING_CAPACITY_OF_COURIER = 8;
    public const int PATCH_STATION_WARPER_MAX_COUNT = 9;
    public const int PATCH_BATTLE_BASE_FLEET_PORT = 10;
    public const int PATCH_REMOVE_EMPTY_FLEETS = 11;
    public const int PATCH_REMOTE_REMOVE_BASEPIT = 12;
    public const int PATCH_REMOVE_UNOWNED_UNITS = 13;
    public const int PATCH_CLEAR_GLOBAL_TARGETS = 14;
    public const int PATCH_CHECK_ALL_CRAFT_IS_VALID = 15;
    public const int PATCH_UPGRADE_GROUND_PLASMA = 16;
    public const int PATCH_CREATE_CONSTRUCT_STAT = 17;
    public const int PATCH_UPGRADE_DYSON_NODE_ABSORBING = 18;
    public const int PATCH_PRODUCTION_FIRST_CREATE_IDS = 19;
    public const int PATCH_CHART_DATA_DEPTH = 20;

    /// <summary>
    /// Equals the highest patch constant, 20. A new constant such as 21 must raise this value too,
    /// or it will not be the latest.
    /// </summary>
    public const int CURRENT_PATCH = 20;

    /// <summary>
    /// Holds an int on the same scale as the PATCH_ constants above.
    /// </summary>
    public int patch;

    public AccountData account;

    public string gameName;

    public GameDesc gameDesc;

    public GalaxyData galaxy;

    public GameHistoryData history;

    private bool factoryLoaded;

    private bool savingRequested;

    public GameStatData statistics;

    public GamePrefsData preferences;

    public PlanetFactory[] factories;

    /// <summary>
    /// Stored separately from factories.Length, so nothing in this class keeps the two equal.
    /// </summary>
    public int factoryCount;

    public SpaceSector spaceSector;

    public GalacticTransport galacticTransport;

    public GalacticDigitalSystem galacticDigital;

    public TrashSystem trashSystem;

    public DysonSphere[] dysonSpheres;

    public MilestoneSystem milestoneSystem;

    public GoalSystem goalSystem;

    public GameAchievementData gameAchievement;

    public ABN.GameAbnormalityData_0925 abnormalData;

    public byte[] screenShot;

    public VectorLF3 relativePos;

    public Quaternion relativeRot;

    public VectorLF3 starmapViewPos;

    /// <summary>
    /// These underscore fields are private, so only code inside GameData can reach them.
    /// </summary>
    private StarData _localStar;

    private PlanetData _localPlanet;

    private Player _mainPlayer;

    public StarData starmapViewStar;

    private CustomMission _guideMission;

    public WarningSystem warningSystem;

    public GameLogic gameLogic;

    /// <summary>
    /// The ticks the game has run; GameTick sets it to the tick it runs.
    /// </summary>
    public long gameTick;

    public StarData localStar
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._localStar; }
    }

    public PlanetData localPlanet
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._localPlanet; }
    }

    public Player mainPlayer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._mainPlayer; }
    }

    /// <summary>
    /// A new game from the description: history, preferences and statistics for a new game, the galaxy
    /// made from the description's seed, and the main player on the birth planet.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NewGame(GameDesc _gameDesc)
    {
        this.patch = CURRENT_PATCH;
        this.gameDesc = _gameDesc;
        this.gameTick = 0L;
        this.history = new GameHistoryData();
        this.history.Init(this);
        this.history.SetForNewGame();
        this.preferences = new GamePrefsData();
        this.preferences.Init(this);
        this.preferences.SetForNewGame();
        this.statistics = new GameStatData();
        this.statistics.Init(this);
        this.statistics.SetForNewGame();
        this.galaxy = UniverseGen.CreateGalaxy(_gameDesc);
        this.galaxy.UpdatePoses(0.0);
        this._mainPlayer = Player.Create(this);
        this.ArrivePlanet(this.galaxy.PlanetById(this.galaxy.birthPlanetId));
        this.gameLogic = new GameLogic();
        this.gameLogic.Init(this);
    }

    /// <summary>
    /// The main player lands on the planet, which becomes the local planet, and its star the local star.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ArrivePlanet(PlanetData planet)
    {
        this._localPlanet = planet;
        this._localStar = planet.star;
        this._mainPlayer.LandOn(planet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GameTick(long time)
    {
        this.gameTick = time;
        this.gameLogic.GameTick(time);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Destroy()
    {
        this.gameLogic.Free();
        this.gameLogic = null;
        this._mainPlayer.Free();
        this._mainPlayer = null;
        this.statistics.Free();
        this.preferences.Free();
        this._localPlanet = null;
        this._localStar = null;
        this.galaxy = null;
    }
}
