/*
 * Holds one game's achievement checks and the events they listen to. Init stores the game data and
 * creates one determinator per achievement id. The Notify methods forward game happenings to the
 * events, most of them only while game data is set. GameTick runs each checking determinator and
 * unlocks its achievement once its value reaches the target. Free unregisters the events of
 * determinators whose init did not succeed, disables them all and empties the table. The reset
 * methods revert every determinator that is not an ACH_UtilCapSubDeterminator.
 */
using System;
using System.Numerics;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public partial class AchievementLogic
{
    /// <summary>
    /// The enemy is passed by ref, so a handler works on the caller's EnemyData and not on a copy.
    /// </summary>
    public delegate void DEnemyRefFunc(SkillTarget killer, ref EnemyData enemy);

    /// <summary>
    /// Set by Init and cleared by Free; active and isSelfFormalGame depend only on whether it is
    /// null.
    /// </summary>
    public GameData gameData { get; set; }
    /// <summary>
    /// GameTick and NotifyOnBuild skip this listener while it is null.
    /// </summary>
    public ACH_FractionatorSpeed fractionatorSpeedListener;
    /// <summary>
    /// Keyed by achievement id; AddAchievementDeterminator keeps at most one determinator per id.
    /// </summary>
    public Dictionary<int, AchievementDeterminator> determinators = new Dictionary<int, AchievementDeterminator>();
    public System.Reflection.Assembly runtimeAsm;

    /// <summary>
    /// Each event is raised by its matching Notify method, and only when it has subscribers.
    /// </summary>
    public event Action<int, int, int> onBuild;
    public event Action<int, int, int> beforeDismantleEntity;
    public event Action onGameBegin;
    public event Action<int, int> onAddTrash;
    public event Action<int> onDoReformOpt;
    public event Action onPlanetNameChange;
    public event Action onUploadMilkyWay;
    public event Action onSaveOwnBlueprint;
    public event Action onVeinExhausted;
    public event Action onPickTrash;
    public event Action<GameScenarioLogic.ECustomEvent, int> onCustomEventTriggered;
    public event Action<PlanetData> onLandPlanet;
    public event Action<PlanetData> onLaunchFromPlanet;
    public event Action onSupernovaUITriggered;
    public event Action<int> onUnlockTech;
    public event Action<StarData> onTravelToStar;
    public event Action<int> onVeinReformed;
    public event Action<int, int, int> onDismantleEntity;
    public event Action onBuryPit;
    public event Action onPlayerKilled;
    public event DEnemyRefFunc onEnemyKilled;

    public bool isSelfFormalGame
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return gameData != null; }
    }

    /// <summary>
    /// True exactly while game data is set. The gated Notify methods use it to drop events outside
    /// a running game.
    /// </summary>
    public bool active
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return isSelfFormalGame; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(GameData _gameData)
    {
        gameData = _gameData;
        // gameData must be assigned first, because AddAchievementDeterminator reads its
        // achievementSystem.
        InitAchievementDeterminators();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        // gameData is cleared first, so the gated Notify methods stop forwarding before the
        // determinators are torn down.
        gameData = null;
        foreach (AchievementDeterminator determinator in determinators.Values)
        {
            if (!determinator.inited)
            {
                // Its events were registered before its init failed or answered false.
                determinator.OnUnregEvent();
            }
            // Every determinator is disabled, whether or not its init succeeded.
            determinator.Disable();
        }
        // After this the table is empty, and a new Init is needed before GameTick has anything to
        // run.
        determinators.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GameTick(long time)
    {
        // The listener ticks before any determinator, even when the table is empty.
        fractionatorSpeedListener?.GameTick(time);
        foreach (AchievementDeterminator _determinator in determinators.Values)
        {
            try
            {
                // Only checking determinators tick. One whose init failed never became checking,
                // so it stays in the table but is skipped.
                if (_determinator.isChecking)
                {
                    _determinator.OnGameTick(time);
                }
                // A check that has reached its value unlocks its achievement and checks no more.
                if (_determinator.isChecking && _determinator.val >= _determinator.unlockval)
                {
                    gameData.achievementSystem.UnlockAchievement(_determinator.id, time);
                    _determinator.Disable();
                }
            }
            catch (Exception _e)
            {
                // Only the message is logged, and the loop goes on with the next determinator, so
                // one failing check does not stop the others this tick.
                Debug.LogWarning(_e.Message);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitAchievementDeterminators()
    {
        // An id that is already present is skipped, so for ids added twice (202, 1205 and 3007)
        // only the first type listed is created.
        AddAchievementDeterminator<ACH_AssemblerRecipeMaximize>(101);
        AddAchievementDeterminator<ACH_AssemblerRecipeMaximize>(102);
        AddAchievementDeterminator<ACH_AssemblerRecipeMaximize>(103);
        AddAchievementDeterminator<ACH_AssemblerRecipeMaximize>(104);
        AddAchievementDeterminator<ACH_LabMatrixResearchSpeedup>(106);
        AddAchievementDeterminator<ACH_LabMatrixResearchSpeedup>(107);
        // The string is stored as the determinator's paramKey; the matrix speed checks 122 to 127
        // all pass "time".
        AddAchievementDeterminator<ACH_BlueMatrixVelocity>(122, "time");
        AddAchievementDeterminator<EAM_MatrixGreenVelocity>(123, "time");
        AddAchievementDeterminator<EAM_MatrixRedVelocity>(124, "time");
        AddAchievementDeterminator<EAM_MatrixPurpleVelocity>(125, "time");
        AddAchievementDeterminator<EAM_MatrixYellowVelocity>(126, "time");
        AddAchievementDeterminator<EAM_MatrixWhiteVelocity>(127, "time");
        AddAchievementDeterminator<EAM_MatrixSpeedup10Times>(134);
        AddAchievementDeterminator<ACH_AssemblerRecipe1MinPower>(145);
        AddAchievementDeterminator<EAM_SolarEnergyThirtyThousandPlane>(154);
        AddAchievementDeterminator<EAM_PlaneFilterSandReplace300M>(155, "sand");
        AddAchievementDeterminator<EAM_StarMineago60PatchesMining>(160);
        AddAchievementDeterminator<EAM_MatrixResearchEfficiency12k>(165);
        AddAchievementDeterminator<ACH_EnergyInputPerMinute>(166);
        AddAchievementDeterminator<ACH_StationPowerConsumptionCap1GW>(168);
        AddAchievementDeterminator<EAM_ColliderCountAndPowerConsumption>(169);
        AddAchievementDeterminator<ACH_MatrixQuantityAndUnlocking>(174);
        AddAchievementDeterminator<EAM_PlanetaryDefenseWeaponExecute>(202);
        AddAchievementDeterminator<EAM_AstraRepeaterPower500GW>(210);
        AddAchievementDeterminator<EAM_PlanetOilExtractorQuantityLimit>(202);
        AddAchievementDeterminator<EAM_OutputFacilityGoStackEight>(213);
        AddAchievementDeterminator<EAM_ObtainAllKindsOfIntraLineModes>(301);
        AddAchievementDeterminator<ACH_TravelToAnotherStar>(1003);
        AddAchievementDeterminator<ACH_TravelViaWarper>(1203);
        AddAchievementDeterminator<ACH_TravelViaWarper>(1204);
        AddAchievementDeterminator<ACH_TravelViaWarper>(1205);
        AddAchievementDeterminator<ACH_TravelViaWarper>(1206);
        AddAchievementDeterminator<ACH_TravelViaWarper>(1207);
        AddAchievementDeterminator<ACH_TravelViaWarper>(1208);
        AddAchievementDeterminator<AM_ConstructRoadBetweenPlanets>(1019);
        AddAchievementDeterminator<AM_ConstructStation300Years>(1013);
        AddAchievementDeterminator<AM_StationCollect2kDiffrentItems>(1010);
        AddAchievementDeterminator<AM_PlanetFlyOnMechaArmorOnly>(1016);
        AddAchievementDeterminator<AM_ConstructNeedlessRuins>(1017);
        AddAchievementDeterminator<AM_ConstructDysonSphere>(1012); // multiple layer deter
        AddAchievementDeterminator<AM_ConstructAllDysonSpheres>(1123);
        AddAchievementDeterminator<AM_ConstructCarrierRecipe>(1114);
        AddAchievementDeterminator<ACH_DysonSphereLatitudeBuild>(1119); // multiple layer deter
        AddAchievementDeterminator<ACH_ColdStorageCoolingSpeedLimit>(1120);
        AddAchievementDeterminator<AM_OutputFacilityCount>(1122);
        AddAchievementDeterminator<AM_FractionatorProductOutput>(1124);
        AddAchievementDeterminator<ACH_SphereLatitudeNodeConstruct>(1205);
        AddAchievementDeterminator<ACH_SphereLatitudeNodeConstruct>(1212);
        AddAchievementDeterminator<ACH_SphereLatitudeNodeConstruct>(1214);
        AddAchievementDeterminator<EAM_PreventSpaceDeorbit>(1236);
        AddAchievementDeterminator<AM_UseWarpOnlyWithCapableShip>(1303);
        AddAchievementDeterminator<AM_ArtificialStarRoadBuild>(1305);
        AddAchievementDeterminator<AM_ConstructMultipleMatrixLab>(1306);
        AddAchievementDeterminator<EAM_PrismObservatoryWithAllLens>(1307);
        AddAchievementDeterminator<EAM_StacAutoAcceptsTaskOnly>(1309);
        AddAchievementDeterminator<EAM_WarperExactCapacity>(1310);
        AddAchievementDeterminator<ACH_MagneticEjector>(1311);
        AddAchievementDeterminator<EAM_HarmonySpectrum>(1312);
        AddAchievementDeterminator<AM_NoIdleFractionator>(1313);
        AddAchievementDeterminator<EAM_NintyNineStacs>(1314);
        AddAchievementDeterminator<AM_WormholeFlight>(1315);
        AddAchievementDeterminator<EAM_WormholeDismantle>(1316);
        AddAchievementDeterminator<PurpleGasGiantStrategy>(1318);
        AddAchievementDeterminator<EAM_OutputFacilityTransportationQuantity>(1320);
        AddAchievementDeterminator<EAM_Interstellar>(1322);
        AddAchievementDeterminator<EAM_MatrixIngredient>(2001);
        AddAchievementDeterminator<EAM_WorldBuilding>(3002);
        AddAchievementDeterminator<AM_ConstructCircuitArray>(3007);
        AddAchievementDeterminator<ACH_VerticalConstructionQuantityAndHeight>(3007);
        AddAchievementDeterminator<EAM_LandOnOneGasGiant>(36003);
        AddAchievementDeterminator<EAM_LandOnPlanet>(3009);
        AddAchievementDeterminator<EAM_AstraRepeaterLatencyGreaterThan1000>(3111);
        AddAchievementDeterminator<EAM_AstraRepeaterBuild999GW>(3113);
        AddAchievementDeterminator<EAM_AstraRepeaterBuild2000GW>(3115);
        AddAchievementDeterminator<EAM_PlanetaryScaleOmniscient>(3211);
        AddAchievementDeterminator<EAM_MatrixProjectVisualization>(3212);
        AddAchievementDeterminator<EAM_DetailedExplanationOfInformationHolography>(3213);
        AddAchievementDeterminator<ACH_LaunchingScreening>(3311);
        AddAchievementDeterminator<EAM_MechaEnergyShieldResistTotal500M>(4109);
        AddAchievementDeterminator<AM_PlanetFindBluePrint>(4311);
        AddAchievementDeterminator<EAM_MechaRestart>(4001);
        AddAchievementDeterminator<EAM_Hatsu>(5001);
        AddAchievementDeterminator<EAM_SatisfactoryPlugin>(5002);
        AddAchievementDeterminator<EAM_AstroyaModPlugin>(5003);
        AddAchievementDeterminator<EAM_GraviLensPlugin>(5004);
        AddAchievementDeterminator<AM_RotorDrone>(5005);
        AddAchievementDeterminator<ACH_TotalPowerStat>(6001);
        AddAchievementDeterminator<ACH_UnlockAllTech>(6002);
        AddAchievementDeterminator<ACH_VeinBuried>(6004);
        AddAchievementDeterminator<ACH_VeinCoveredByMiner>(6005);
        AddAchievementDeterminator<ACH_WalkWithLowEnergy>(6006);
        AddAchievementDeterminator<ACH_WarpState>(6007);
        AddAchievementDeterminator<ACH_WorkingDroneShipCount>(6008);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddAchievementDeterminator<T>(int id, string paramKey = null) where T : AchievementDeterminator, new()
    {
        // The first registration of an id wins; a later call returns before anything is created.
        if (this.determinators.ContainsKey(id))
        {
            return;
        }
        // The id, paramKey and both back-references are set before Init runs.
        T determinator = new T();
        determinator.id = id;
        determinator.paramKey = paramKey;
        determinator.achievementLogic = this;
        determinator.achievementSystem = this.gameData.achievementSystem;
        try
        {
            // Init gets an empty long array. If it throws, the exception is logged and the
            // determinator is still added below.
            determinator.Init(this.gameData, id, new long[0]);
        }
        catch (Exception _e)
        {
            Debug.LogWarning(_e.Message);
        }
        // Checking starts only if Init set inited. Otherwise Free later unregisters the
        // determinator's events.
        determinator.isChecking = determinator.inited;
        // The value to reach, once the check has begun (some inits answer whether the value is reached so far).
        determinator.unlockval = (determinator.achievementSystem != null) ? determinator.achievementSystem.GetAchievementTargetValue(id) : long.MaxValue;
        // The entry is added whatever the init result. Without an achievement system the target is
        // long.MaxValue, so GameTick unlocks only if val reaches exactly that value.
        this.determinators.Add(id, determinator);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnBuild(int planetId, int protoId, int entityId)
    {
        if (!active)
        {
            return;
        }
        // Handlers run first; the fractionator listener then receives the same three arguments.
        onBuild?.Invoke(planetId, protoId, entityId);
        fractionatorSpeedListener?.NotifyOnBuild(planetId, protoId, entityId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnRemovePit()
    {    
        // Unlike the gated methods, this one forwards even when no game data is set. The same
        // holds for pick-trash, supernova, enemy and player kills, tech unlock, vein reform and
        // dismantle.
        onBuryPit?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyBeforeDismantleEntity(int planetId, int protoId, int entityId)
    {
        if (!active)
        {
            return;
        }
        beforeDismantleEntity?.Invoke(planetId, protoId, entityId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnGameBegin()
    {
        if (!active)
        {
            return;
        }
        onGameBegin?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnAddTrash(int itemId, int count)
    {
        if (!active)
        {
            return;
        }
        onAddTrash?.Invoke(itemId, count);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnVeinExhausted()
    {
        if (!active)
        {
            return;
        }
        onVeinExhausted?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnDoReformOpt(int timing)
    {
        if (!active)
        {
            return;
        }
        onDoReformOpt?.Invoke(timing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnPlanetNameChange()
    {
        if (!active)
        {
            return;
        }
        onPlanetNameChange?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnUploadMilkyWay()
    {
        if (!active)
        {
            return;
        }
        onUploadMilkyWay?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnSaveOwnBlueprint()
    {
        if (!active)
        {
            return;
        }
        onSaveOwnBlueprint?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnPickTrash()
    {
        onPickTrash?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnCustomEventTriggered(GameScenarioLogic.ECustomEvent type, int param)
    {
        if (!active)
        {
            return;
        }
        onCustomEventTriggered?.Invoke(type, param);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnLandPlanet(PlanetData planet)
    {
        if (!active)
        {
            return;
        }
        onLandPlanet?.Invoke(planet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnlaunchFromPlanet(PlanetData planet)
    {
        if (!active)
        {
            return;
        }
        onLaunchFromPlanet?.Invoke(planet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnSupernovaUITriggered()
    {
        onSupernovaUITriggered?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnEnemyKill(SkillTarget killer, ref EnemyData enemyData)
    {
        // enemyData is passed on by ref, so each handler in turn sees the changes made by the ones
        // before it.
        onEnemyKilled?.Invoke(killer, ref enemyData);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnPlayerKilled()
    {
        onPlayerKilled?.Invoke();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnUnlockTech(int techId)
    {
        onUnlockTech?.Invoke(techId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnTravelToStar(StarData star)
    {
        if (!active)
        {
            return;
        }
        onTravelToStar?.Invoke(star);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnVeinReformed(int type)
    {
        onVeinReformed?.Invoke(type);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyOnDismantleEntity(int planetId, int protoId, int entityId)
    {
        onDismantleEntity?.Invoke(planetId, protoId, entityId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyResetAllAchievement()
    {

        // Every other determinator is reverted, including ones already disabled after unlocking.
        foreach (AchievementDeterminator determinator in determinators.Values)
        {

            if (!(determinator is ACH_UtilCapSubDeterminator))
            {
                determinator.RevertState();
            }

        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyResetAchievement(int id)
    {
        // All entries are scanned, and the match uses the determinator's own id field, which
        // AddAchievementDeterminator sets equal to its key.
        foreach (KeyValuePair<int, AchievementDeterminator> pair in determinators)
        {
            if (!(pair.Value is ACH_UtilCapSubDeterminator) && pair.Value.id == id)
            {
                pair.Value.RevertState();
            }
        }
    }
}
