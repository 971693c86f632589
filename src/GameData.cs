/*
 * Groups the state of one save into a single class made only of fields, with no methods. Any code
 * that loads, saves or runs the game reads and writes these fields directly, so no call order is
 * imposed here.
 */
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
}
