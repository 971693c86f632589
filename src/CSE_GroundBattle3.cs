/*
 * Plays the wreck of a station near planet index 2 while a fleet transform flies along a Bezier
 * path. _OnInit switches off the fortress base's power consumers, spawns the station prop under
 * the hive's object, and kills and removes every enemy id listed in bases. _OnUpdate moves the
 * fleet, scrubs the station animation toward killTime, restores power shortly after killTime and
 * spawns explosion effects until 5 s past it. CreateUnits adds one ranger per pose, and
 * FixedUpdate drives those rangers from their origin and stateTimer.
 */
using CommonAPI;
using CommonAPI.Systems;
using GALRIDOR.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CSE_GroundBattle3 : CutsceneExecutor
{

    /// <summary>
    /// Seconds of stateTimer at which the station animation reaches its end and the rangers switch
    /// from spinning in place to moving outward.
    /// </summary>
    [Header("Others")]
    public float killTime;
    public GALRIDOR.BezierPath fleetPath;
    public AnimationCurve fleetMovementCurve;
    public float fleetPathLength;
    public Transform fleet;
    public Transform[] rangerPoses;
    public GameObject stationProp;
    public SampleAnimation stationAnim;
    public AnimationCurve stationWreckCurve;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public EnemyDFHiveSystem hive;
    public int[] bases;
    public List<int> rangerList;

    public override void _OnCreate()
    {

    }

    public override void _OnDestroy()
    {

    }

    public override bool _OnInit()
    {
        sector = GameMain.data.spaceSector;
        star = GSCutsceneManager.GetStarByName("RohanOmega");
        planet = star.planets[2];
        factory = GameMain.data.factories[planet.factoryIndex];
        hive = sector.dfHives[VFSave.hiveIndex];
        PowerSystem powerSystem = sector.model.powerSystem;
        // The consumer at fortressBaseId is switched off in both the sector model's power system
        // and the factory's; only the factory's is switched back on in _OnUpdate.
        powerSystem.consumerPool[sector.dfHives[VFSave.hiveIndex].fortressBaseId].SetWorkState(isWorking: false);
        factory.powerSystem.consumerPool[hive.fortressBaseId].SetWorkState(isWorking: false);
        starSimulatorId = hive.starId;
        stationProp = UnityEngine.Object.Instantiate(GSCutsceneManager.stationProp, hive.dfGObj.transform);
        stationAnim = stationProp.GetComponentInChildren<SampleAnimation>();
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        for (int i = 0; i < bases.Length; i++)
        {
            // Each base is killed before removal; bases holds enemy ids supplied from outside this
            // method.
            hive.KillEnemyFinal(bases[i], null);
            hive.RemoveEnemyFinal(bases[i]);
        }
        fleetPathLength = fleetPath.GetLength();
        stationWreckCurve.ExtendKeysBeforeBase(Extend.Direction.Value);
        rangerList = new List<int>();
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        UnityEngine.Object.Destroy(stationProp);
        RemoveUnits();
    }

    public override void _OnOpen()
    {

    }

    public override void _OnClose()
    {

    }

    public override void _OnUpdate()
    {
        double normalizedTime = Math.Min(stateTimer / duration, 1f);
        // The /0.9 gets the fleet to the end of the path at 90% of the duration.
        UnityEngine.Vector3 position = fleetPath.GetPoint(fleetMovementCurve.Evaluate((float)(normalizedTime / 0.9f)) * fleetPathLength);
        fleet.transform.position = position;
        GSCutsceneManager.cutsceneCameraManager.FocusToObject(fleet);
        // The animation frame is the fraction of killTime elapsed times the last curve key's
        // value, minus 0.001. With killTime 4, stateTimer 2 and a last key of 60 it gives 29.999,
        // and it holds at 59.999 after killTime.
        stationAnim.SetFrame((float)Math.Min(stateTimer / killTime, 1f) * stationWreckCurve.keys[stationWreckCurve.length - 1].value - 0.001f);
        if (stateTimer > killTime + 0.25f)
        {
            factory.powerSystem.consumerPool[hive.fortressBaseId].SetWorkState(isWorking: true);
        }
        // A new effect instance is created on every frame before killTime + 5 s, not just once.
        if (stateTimer < killTime + 5)
        {
            ESpecVFX clone = UnityEngine.Object.Instantiate(UIDFLaserBoom.eSpecVFX[0], factory.transform);
            VectorLF3 relative = Maths.QInvRotateLF(GameMain.data.relativeRot, star.astroPose.uPos + VectorLF3.Rotate(star.runtimeRotation, star.position) - planet.astroPose.uPos + VectorLF3.Rotate(planet.runtimeRotation, new UnityEngine.Vector3(7.31f, 2.29f, -375.15f)));
            // A fresh AstroPose; its default rot is what gets inverted below, and the uPos set
            // here is not read.
            AstroPose pos = new AstroPose();
            pos.uPos = new VectorLF3(99999999f, 99999999f, 99999999f);
            clone.pose.pos = planet.uPosition + (UnityEngine.Vector3)(Quaternion.Inverse(pos.rot) * relative);
            clone._OnCreate();
        }
    }

    public override void _OnLateUpdate()
    {
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }

    public void FixedUpdate()
    {
        for (int i = 0; i < rangerList.Count; i++)
        {
            int id = rangerList[i];
            EnemyData enemyData = hive.sector.enemyPool[id];
            // rangerList and rangerPoses are paired by index. The pose offset is scaled by 1 until
            // 1 s past killTime, then by the seconds since killTime. Before killTime a ranger
            // spins 360° per second; after it, the angle is (t − 2) × 360, which equals t × 360
            // modulo 360, so the spin continues without a jump.
            hive.UpdateEnemyFinal(star.astroId, id, GameMain.history.techStates.Keys.ToArray(), enemyData.originPos + rangerPoses[i].localPosition * (stateTimer > killTime ? (float)Math.Max(stateTimer - killTime, 1f) : 1f), enemyData.originRot * (stateTimer < killTime ? Quaternion.Euler(0f, (float)(stateTimer * 360), 0f) : Quaternion.Euler(0f, (float)((stateTimer - 2f) * 360), 0f)), out _);
        }
    }

    public void CreateUnits()
    {
        for (int i = 0; i < rangerPoses.Length; i++)
        {
            // Every ranger starts at the same local point with prototype 2611; its initial yaw
            // uses the same (t − 2) × 360 formula as FixedUpdate.
            int enemyDataId = hive.AddEnemyFinal(new EnemyData
            {
                originAstroId = star.astroId,
                originStarGravity = star.gravity,
                originPos = new UnityEngine.Vector3(7.31f, 2.29f, -359.70f),
                protoId = 2611,
                originRot = Maths.SphericalRotation(Vector3.zero, 1) * Quaternion.Euler(0f, (float)((stateTimer - 2) * 360), 0f),
                localId = 9999
            }, star.astroId, 2611, hive.starId);
            if (enemyDataId >= 0)
            {
                rangerList.Add(enemyDataId);
                hive.UpdateUnitDisplay(enemyDataId);
            }
        }
    }

    public void RemoveUnits()
    {
        if (rangerList != null)
        {
            hive.RemoveEnemyFinalBatch(rangerList.ToArray());
        }
    }
}
