/*
 * Groups the state of one save into a single class made only of fields, with no methods. Any code
 * that loads, saves or runs the game reads and writes these fields directly, so no call order is
 * imposed here.
 */
using System.IO;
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

    /// <summary>
    /// The objectives decided on for this game.
    /// </summary>
    public ObjectiveDecision objectiveDecision;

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

    // Set when the assemblers of every factory have to work out again the threads they run on
    // (the logic affinity changed).
    public bool facilityAssemblerRequiredThreadsToUpdate;

    public void SetAllFacilityAssemblerRequiredThreadsToUpdate()
    {
        this.facilityAssemblerRequiredThreadsToUpdate = true;
    }

    public SpaceSector spaceSector;

    public GalacticTransport galacticTransport;

    public GalacticDigitalSystem galacticDigital;

    // The counters of the construction the game's factories go through.
    public ConstructionSystem constructionSystem = new ConstructionSystem();

    public TrashSystem trashSystem;

    // The test bed of the game: whether it runs on Dyson power.
    public TestBed testBed = new TestBed();

    // The game's ticks a second (its simulation speed times 60), and the multiplayer session (none alone).
    public double updateRate
    {
        get
        {
            return (this.gameDesc != null ? this.gameDesc.simSpeedMultiple : 1.0) * (GameMain.is120UPSFlag ? 120.0 : 60.0);
        }
    }

    public object session;

    /// <summary>
    /// Item amounts held outside the factories, and the local storage settings; made on first use.
    /// </summary>
    public ItemCountStorage globalStorage
    {
        get { return this._globalStorage ?? (this._globalStorage = new ItemCountStorage()); }
    }

    public ItemCountStorage localStorage
    {
        get { return this._localStorage ?? (this._localStorage = new ItemCountStorage()); }
    }

    private ItemCountStorage _globalStorage;

    private ItemCountStorage _localStorage;

    public DysonSphere[] dysonSpheres;

    public MilestoneSystem milestoneSystem;

    public GoalSystem goalSystem;

    public GameAchievementData gameAchievement;

    // The achievements the game has unlocked, saved with it.
    public AchievementSystem achievementSystem;

    public ABN.GameAbnormalityData_0925 abnormalData;

    // An assembler of a factory is set to a recipe (factory, assembler, recipe, items and counts, products and counts).
    public event System.Action<int, int, int, int[], int[], int[], int[]> onFactorySelectRecipe;

    // A tech is unlocked (the game's tech event under the name the checks use).
    public event System.Action<int> onUnlockTech
    {
        add { GameMain.onTechUnlocked += value; }
        remove { GameMain.onTechUnlocked -= value; }
    }

    public GameScenarioLogic gameScenario
    {
        get { return GameMain.gameScenario; }
    }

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

    // Raised with a planet whose scan (its surface and veins modelled) is complete.
    public System.Action<PlanetData> OnPlanetScanComplete;

    private CustomMission _guideMission;

    public WarningSystem warningSystem;

    public GameLogic gameLogic;

    /// <summary>
    /// The time of one game tick, in seconds (60 ticks a second).
    /// </summary>
    public float fixedDeltaTime
    {
        get { return 1f / 60f; }
    }

    /// <summary>
    /// The place the scene is drawn relative to: the local planet's position and rotation, or the
    /// main player's position when no planet is local.
    /// </summary>
    public void DetermineRelative()
    {
        if (this._localPlanet != null)
        {
            this.relativePos = this._localPlanet.uPosition;
            this.relativeRot = this._localPlanet.runtimeRotation;
        }
        else if (this._mainPlayer != null)
        {
            this.relativePos = this._mainPlayer.uPosition;
            this.relativeRot = Quaternion.identity;
        }
    }

    /// <summary>
    /// The ticks the game has run; GameTick sets it to the tick it runs.
    /// </summary>
    public long gameTick;

    public string tutorialName;

    /// <summary>
    /// Whether the sandbox tools can be used in this game.
    /// </summary>
    public bool sandboxToolsEnabled;

    /// <summary>
    /// The goal level (an EGoalLevel value) the game was started for; 0 when it has none.
    /// </summary>
    public int customGoalKey;

    public StarData localStar
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._localStar; }
    }

    // Whether the local planet and its factory are loaded.
    public bool localLoaded
    {
        get { return this._localPlanet != null && this._localPlanet.factory != null; }
    }

    public PlanetData localPlanet
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._localPlanet; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { this._localPlanet = value; }
    }

    /// <summary>
    /// The factory of the planet the player is on, null where it has none.
    /// </summary>
    public PlanetFactory factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return (this._localPlanet != null) ? this._localPlanet.factory : null; }
    }

    public Player mainPlayer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this._mainPlayer; }
    }

    /// <summary>
    /// The factories by factory index, the same array as factories.
    /// </summary>
    public PlanetFactory[] factoryPool
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this.factories; }
    }

    /// <summary>
    /// The camera the game is shown through.
    /// </summary>
    public GameCamera mainCamera
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return GameCamera.instance; }
    }

    /// <summary>
    /// The frame whose logistic drone rendering was last prepared, and the frame predicted after it.
    /// </summary>
    public int droneRenderingFrame;

    public int droneRenderingPredictFrame;

    /// <summary>
    /// Prepares the rendering of the logistic drones for the frame (and the frame predicted after it);
    /// immediate prepares it at once instead of in the frame's jobs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DispatchLogisticDroneRenderingPrepareJobs2(bool immediate, int frame, int predictFrame)
    {
        this.droneRenderingFrame = frame;
        this.droneRenderingPredictFrame = predictFrame;
    }

    private VeinProto[] _veinProtos;

    /// <summary>
    /// The vein records by vein type (an EVeinType value); null where the type has none.
    /// </summary>
    public VeinProto[] veinProtos
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (this._veinProtos == null)
            {
                VeinProto[] dataArray = LDB.veins.dataArray;
                int length = 0;
                for (int i = 0; i < dataArray.Length; i++)
                {
                    if (dataArray[i].ID >= length)
                    {
                        length = dataArray[i].ID + 1;
                    }
                }
                this._veinProtos = new VeinProto[length];
                for (int j = 0; j < dataArray.Length; j++)
                {
                    this._veinProtos[dataArray[j].ID] = dataArray[j];
                }
            }
            return this._veinProtos;
        }
    }

    public GameStatData gameStat
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return this.statistics; }
    }

    /// <summary>
    /// One more than the highest item ID, so an array of this length is indexed by item ID.
    /// </summary>
    public int itemProtoCount
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            int num = 0;
            ItemProto[] dataArray = LDB.items.dataArray;
            for (int i = 0; i < dataArray.Length; i++)
            {
                if (dataArray[i].ID >= num)
                {
                    num = dataArray[i].ID + 1;
                }
            }
            return num;
        }
    }

    /// <summary>
    /// A new game from the description: history, preferences, milestones and statistics for a new
    /// game, the galaxy made from the description's seed, and the main player on the birth planet.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NewGame(GameDesc _gameDesc)
    {
        this.patch = CURRENT_PATCH;
        this.gameDesc = _gameDesc;
        this.gameTick = 0L;
        this.gameName = string.Empty;
        this.tutorialName = string.Empty;
        this.customGoalKey = 0;
        this.sandboxToolsEnabled = _gameDesc.isSandboxMode;
        this.history = new GameHistoryData();
        this.history.Init(this);
        this.history.SetForNewGame();
        this.preferences = new GamePrefsData();
        this.preferences.Init(this);
        this.preferences.SetForNewGame();
        this.milestoneSystem = new MilestoneSystem();
        this.milestoneSystem.Init(this);
        this.milestoneSystem.SetForNewGame();
        this.achievementSystem = new AchievementSystem();
        this.achievementSystem.Init();
        this.CreateGalaxy();
        this.statistics = new GameStatData();
        this.statistics.Init(this);
        this.statistics.SetForNewGame();
        this._mainPlayer = Player.Create(this, 1);
        // The player begins with the free mode's items in the package.
        foreach (IDCNTINC item in Configs.freeMode.items)
        {
            this._mainPlayer.TryAddItemToPackage(item.id, item.count, item.inc, false);
        }
        this.ArrivePlanet(this.galaxy.PlanetById(this.galaxy.birthPlanetId));
    }

    /// <summary>
    /// The game's own fields and the parts that have an Export of their own: the account, the statistics,
    /// the milestones, the history, the achievements, the factories, the Dyson spheres and the player. Import reads them in the
    /// same order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        w.Write(this.patch);
        w.Write(this.gameName ?? string.Empty);
        w.Write(this.tutorialName ?? string.Empty);
        w.Write(this.customGoalKey);
        w.Write(this.sandboxToolsEnabled);
        w.Write(this.gameTick);
        w.Write((this._localPlanet != null) ? this._localPlanet.id : 0);
        this.account.Export(w);
        this.statistics.Export(w);
        this.milestoneSystem.Export(w);
        this.history.Export(w);
        this.achievementSystem.Export(w);
        w.Write(this.factoryCount);
        for (int i = 0; i < this.factoryCount; i++)
        {
            w.Write(this.factories[i].planetId);
            this.factories[i].Export(w);
        }
        w.Write(this.dysonSpheres.Length);
        for (int i = 0; i < this.dysonSpheres.Length; i++)
        {
            w.Write(this.dysonSpheres[i] != null);
            if (this.dysonSpheres[i] != null)
            {
                this.dysonSpheres[i].Export(w);
            }
        }
        this._mainPlayer.Export(w);
    }

    /// <summary>
    /// The galaxy made from the description's seed at the game's tick, room for a factory on each planet, the
    /// space sector and the trash system: a new game and a loaded one make them alike.
    /// </summary>
    private void CreateGalaxy()
    {
        this.galaxy = UniverseGen.CreateGalaxy(this.gameDesc);
        this.galaxy.UpdatePoses((double)this.gameTick / 60.0);
        int planetCount = 0;
        for (int i = 0; i < this.galaxy.starCount; i++)
        {
            planetCount += this.galaxy.stars[i].planetCount;
        }
        this.factories = new PlanetFactory[planetCount];
        this.factoryCount = 0;
        this.dysonSpheres = new DysonSphere[this.galaxy.starCount];
        this.galacticTransport = new GalacticTransport();
        this.spaceSector = new SpaceSector();
        this.spaceSector.Init(this);
        this.trashSystem = new TrashSystem();
        this.trashSystem.Init(this);
        this.warningSystem = new WarningSystem();
        this.warningSystem.Init(this);
        this.gpuiManager = new GPUInstancingManager();
        this.gpuiManager.Init();
        this.spaceSector.model = new UnityEngine.GameObject("Sector Model").AddComponent<SectorModel>();
        this.spaceSector.model.Init(this);
    }

    // The instancing manager that draws the buildings of the local factory: made with the game, fed after each
    // frame's tick (GameMain.LateUpdate), freed with the game.
    public GPUInstancingManager gpuiManager;

    /// <summary>
    /// The game from a save, for the gameDesc already set: the saved fields and parts are read, the parts
    /// with no Import of their own (galaxy, space sector, game logic) are made as in a new game at the
    /// saved tick, and the player lands on the saved local planet, where it reads its own part. The
    /// preferences are made ready for their Import.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        this.patch = r.ReadInt32();
        this.gameName = r.ReadString();
        this.tutorialName = r.ReadString();
        this.customGoalKey = r.ReadInt32();
        this.sandboxToolsEnabled = r.ReadBoolean();
        this.gameTick = r.ReadInt64();
        int localPlanetId = r.ReadInt32();
        this.account.Import(r);
        this.history = new GameHistoryData();
        this.history.Init(this);
        this.history.SetForNewGame();
        this.preferences = new GamePrefsData();
        this.preferences.Init(this);
        this.preferences.SetForNewGame();
        this.CreateGalaxy();
        this.statistics = new GameStatData();
        this.statistics.Init(this);
        this.statistics.Import(r);
        this.milestoneSystem = new MilestoneSystem();
        this.milestoneSystem.Init(this);
        this.milestoneSystem.Import(r);
        this.history.Import(r);
        this.achievementSystem = new AchievementSystem();
        this.achievementSystem.Init();
        this.achievementSystem.Import(r);
        // The factories are made again in their saved order (the statistics count them by index).
        int factoryCount = r.ReadInt32();
        for (int i = 0; i < factoryCount; i++)
        {
            this.GetOrCreateFactory(this.galaxy.PlanetById(r.ReadInt32())).Import(r);
        }
        int sphereCount = r.ReadInt32();
        for (int i = 0; i < sphereCount; i++)
        {
            if (r.ReadBoolean())
            {
                this.CreateDysonSphere(i).Import(r);
            }
        }
        this._mainPlayer = Player.Create(this, 1);
        PlanetData planet = this.galaxy.PlanetById(localPlanetId);
        this.ArrivePlanet(planet ?? this.galaxy.PlanetById(this.galaxy.birthPlanetId));
        this._mainPlayer.Import(r);
    }

    /// <summary>
    /// The main player lands on the planet, which becomes the local planet, and its star the local
    /// star.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ArrivePlanet(PlanetData planet)
    {
        StarData lastStar = this._localStar;
        this._localPlanet = planet;
        this._localStar = planet.star;
        planet.landed = true;
        this._mainPlayer.LandOn(planet);
        this.GetOrCreateFactory(planet);
        planet.physics.Init();
        GameMain.onLandOnPlanet?.Invoke(planet);
        this.gameLogic?.achievementLogic.NotifyOnLandPlanet(planet);
        if (lastStar != null && lastStar != planet.star)
        {
            GameMain.onTravelToStar?.Invoke(planet.star);
            this.gameLogic?.achievementLogic.NotifyOnTravelToStar(planet.star);
        }
    }

    /// <summary>
    /// The factory of the planet, made (with the planet's surface data) and put in the factory pool
    /// the first time it is asked for, and counted by the production statistics from then on; none for a
    /// planet without a surface.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlanetFactory GetOrCreateFactory(PlanetData planet)
    {
        if (planet.factory != null)
        {
            return planet.factory;
        }
        if (!PlanetModelingManager.ModelingPlanetData(planet))
        {
            return null;
        }
        PlanetFactory factory = new PlanetFactory();
        factory.Init(this, planet, this.factoryCount);
        this.factories[this.factoryCount++] = factory;
        planet.factory = factory;
        planet.factoryIndex = factory.index;
        this.statistics.production.CreateFactoryStat(factory.index);
        return factory;
    }

    // The factory of the planet of that id, none where the planet has none (yet).
    public PlanetFactory GetFactory(int planetId)
    {
        PlanetData planet = this.galaxy.PlanetById(planetId);
        return (planet != null) ? planet.factory : null;
    }

    /// <summary>
    /// One tick of the running game: the planets move to their places at the tick's time (60 ticks a
    /// second), the main player and its mecha run their tick, and the statistics count the tick.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GameTick(long time)
    {
        this.gameTick = time;
        this.galaxy.UpdatePoses((double)time / 60.0);
        this.statistics.PrepareTick(time);
        this._mainPlayer.GameTick(time);
        for (int i = 0; i < this.factoryCount; i++)
        {
            this.factories[i].factorySystem.GameTick(time);
        }
        this.statistics.GameTickStats(time);
        this.warningSystem.GameTick(time);
        this.spaceSector.GameTick(time);
        if (this.gameLogic != null)
        {
            this.gameLogic.GameTick(time);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Destroy()
    {
        if (this.gameLogic != null)
        {
            this.gameLogic.Free();
            this.gameLogic = null;
        }
        if (this._mainPlayer != null)
        {
            this._mainPlayer.Free();
            this._mainPlayer = null;
        }
        if (this.statistics != null)
        {
            this.statistics.Free();
        }
        if (this.preferences != null)
        {
            this.preferences.Free();
        }
        if (this.milestoneSystem != null)
        {
            this.milestoneSystem.Free();
        }
        if (this.achievementSystem != null)
        {
            this.achievementSystem.Free();
        }
        if (this.trashSystem != null)
        {
            this.trashSystem.Free();
        }
        if (this.gpuiManager != null)
        {
            this.gpuiManager.Free();
            this.gpuiManager = null;
        }
        if (this.spaceSector != null && this.spaceSector.model != null)
        {
            this.spaceSector.model.Free();
            UnityEngine.Object.Destroy(this.spaceSector.model.gameObject);
            this.spaceSector.model = null;
        }
        if (this._localPlanet != null)
        {
            this._localPlanet.physics.Free();
        }
        this._localPlanet = null;
        this._localStar = null;
        this.galaxy = null;
    }

    public bool isInfluenceMission => this.gameDesc != null && this.gameDesc.isInfluenceMission;

    // The sphere of the star (made the first time it is asked for): kept by star index and on the star.
    public DysonSphere CreateDysonSphere(int starIndex)
    {
        if (this.dysonSpheres[starIndex] == null)
        {
            StarData star = this.galaxy.stars[starIndex];
            DysonSphere sphere = new DysonSphere();
            sphere.Init(this, star);
            this.dysonSpheres[starIndex] = sphere;
            star.dysonSphere = sphere;
        }
        return this.dysonSpheres[starIndex];
    }

    /// <summary>
    /// The kinds of target that a unit caster's own side holds (its lasers pass them): an enemy unit's side is the enemies.
    /// </summary>
    public ETargetTypeMask DescendantMaskFromSkillTarget(SkillTarget caster)
    {
        if (caster.type == ETargetType.Unit && caster.id > 0 && caster.id < this.spaceSector.enemyCursor && this.spaceSector.enemyPool[caster.id].id == caster.id)
        {
            return ETargetTypeMask.Enemy;
        }
        return ETargetTypeMask.None;
    }

    // The star the galaxy's cursor is on (an index of galaxy.stars).
    public int starCursor;

    // The sector's sound on the transform's audio source; one not held yet is made for that source.
    public bool GetOrCreateAudioData(SectorAudio sectorAudio, UnityEngine.Transform trans, out AudioDataLF au)
    {
        UnityEngine.AudioSource ausrc = trans.GetComponent<UnityEngine.AudioSource>();
        if (sectorAudio != null && sectorAudio.GetAudioData(ausrc, out au))
        {
            return true;
        }
        au = default(AudioDataLF);
        au.ausrc = ausrc;
        return false;
    }
    // The game's time: its tick and the real time it began at.
    public GameTime gameTime => GameMain.gameTime;

    // What the game's parts are joined by.
    public GameRelations relations = new GameRelations();
}
