/*
 * Plays a ground battle over planet index 2. A fortress enemy flies along a Bezier path, burns
 * through the planetary shield and fires timed beams that each trigger a one-off explosion effect.
 * _OnInit spawns the fortress at the path start and creates one shooted flag per laser. _OnUpdate
 * repositions the fortress each frame and respawns it if the update throws. CreateUnits removes
 * the fortress and fills sweep lines with ground units whose ids go into lancerList. _OnFree and
 * _OnClose both remove the fortress, rebuild shield data and remove those units.
 */
using CommonAPI;
using CommonAPI.Systems;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CSE_GroundBattle1 : CutsceneExecutor
{

    [Header("Others")]
    public AnimationCurve fortressMovementCurve;
    public GALRIDOR.BezierPath fortressPath;
    public Vector3 fortressRot;
    /// <summary>
    /// laserStartTime, laserDuration and shooted are indexed together, so laserDuration needs at
    /// least as many entries as laserStartTime; times are in stateTimer seconds.
    /// </summary>
    public float[] laserStartTime;
    public int[] laserDuration;
    /// <summary>
    /// sweepFrom and sweepTo are paired by index; sweepTo needs at least as many entries as
    /// sweepFrom.
    /// </summary>
    public Transform[] sweepFrom;
    public Transform[] sweepTo;
    public float lancerHeight;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public EnemyDFHiveSystem hive;
    public int fortressEnemyId;
    public float fortressPathLength;
    public bool[] shooted;
    public List<int> lancerList;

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
        // Cached because GetPoint and GetDirection take a distance along the path, not a 0 to 1
        // fraction.
        fortressPathLength = fortressPath.GetLength();
        lancerList = new List<int>();
        // The fortress starts at the first waypoint, pushed 120 units against the factory plane
        // normal, with fortressRot applied on top of the default spherical rotation.
        fortressEnemyId = hive.AddEnemyFinal(new EnemyData
        {
            originAstroId = star.astroId,
            originStarGravity = star.gravity,
            originPos = fortressPath.WayPoints[0] - GSCutsceneManager.factoryPlane.normalized * 120f,
            protoId = GSCutsceneManager.StarFortressModelDummy,
            originRot = Quaternion.Euler(fortressRot) * Maths.SphericalRotation(Vector3.zero, 0f),
            localId = 9999
        }, star.astroId, GSCutsceneManager.StarFortressModelDummy, hive.starId);
        hive.UpdateUnitDisplay(fortressEnemyId);
        VFSave.fortressEnemyId = fortressEnemyId;
        // Stops projectile rendering to avoid bugs
        MechaLaserContainer[] containers = factory.defenseSystem.fighterContainers;
        for (int i = 0; i < containers.Length; i++)
        {
            containers[i].gpus = null;
            containers[i].poses = null;
        }
        // One flag per laser, all false, so each explosion effect is spawned only once.
        shooted = new bool[laserStartTime.Length];
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        // After the fortress is removed, shield data is recalculated from a fresh array holding
        // the planet's current shield indices.
        hive.RemoveEnemyFinal(fortressEnemyId);
        int[] shieldUnits = new int[factory.planet.data.ShieldIndices.Length];
        for (int i = 0; i < factory.planet.data.ShieldIndices.Length; i++)
        {
            shieldUnits[i] = factory.planet.data.ShieldIndices[i];
        }
        factory.planet.RecalcShieldData(shieldUnits);
        RemoveUnits();
    }

    public override void _OnOpen()
    {

    }

    public override void _OnClose()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        hive.RemoveEnemyFinal(fortressEnemyId);
        int[] shield = new int[factory.planet.data.ShieldIndices.Length];
        for (int i = 0; i < factory.planet.data.ShieldIndices.Length; i++)
        {
            shield[i] = factory.planet.data.ShieldIndices[i];
        }
        factory.planet.RecalcShieldData(shield);
        // Leaves the same state as _OnFree; the lancerList.Clear inside RemoveUnits keeps a later
        // call from removing the same ids again.
        RemoveUnits();
    }

    public override void _OnUpdate()
    {
        // The /0.9 makes the movement curve reach input 1 at 90% of the duration; at 45% the input
        // is 0.5. The curve's output times the path length gives the distance along the path.
        double normalizedTime = Math.Min(stateTimer / duration, 1f);
        UnityEngine.Vector3 position = fortressPath.GetPoint(fortressMovementCurve.Evaluate((float)(normalizedTime / 0.9f)) * fortressPathLength);
        UnityEngine.Vector3 dir = fortressPath.GetDirection(fortressMovementCurve.Evaluate((float)(normalizedTime / 0.9f)) * fortressPathLength);
        // Tech ids are collected from the techStates keys on every frame and passed to the enemy
        // update.
        int[] tech = GameMain.history.techStates.Keys.ToArray();
        try
        {
            hive.UpdateEnemyFinal(star.astroId, fortressEnemyId, tech, position, Quaternion.Euler(fortressRot), out _);
            // After 90% the display model is refreshed and unitComponentId is zeroed, the same
            // steps FortressArrival takes right after spawning.
            if (normalizedTime > 0.9f)
            {
                EnemyData enemyData = hive.sector.enemyPool[fortressEnemyId];
                enemyData.UpdateDisplayModel(star, -1);
                enemyData.unitComponentId = 0;
            }
        }
        catch
        {
            // If the update threw, the fortress is re-added at this frame's path point, facing the
            // path direction. The new id is stored again, projectile rendering is cleared again
            // and all shooted flags are reset, so explosions can replay.
            GS2.Error($"Somehow fortress was not initialized({fortressEnemyId})");
            fortressEnemyId = hive.AddEnemyFinal(new EnemyData
            {
                originAstroId = star.astroId,
                originStarGravity = star.gravity,
                originPos = position,
                protoId = GSCutsceneManager.StarFortressModelDummy,
                originRot = Quaternion.Euler(fortressRot) * Maths.SphericalRotation(dir, 0f),
                localId = 9999
            }, star.astroId, GSCutsceneManager.StarFortressModelDummy, hive.starId);
            hive.UpdateUnitDisplay(fortressEnemyId);
            VFSave.fortressEnemyId = fortressEnemyId;
            // Stops projectile rendering to avoid bugs
            MechaLaserContainer[] containers = factory.defenseSystem.fighterContainers;
            for (int i = 0; i < containers.Length; i++)
            {
                containers[i].gpus = null;
                containers[i].poses = null;
            }
            shooted = new bool[laserStartTime.Length];
        }
        // fortressObj is indexed here by the enemy id, not by its last element.
        GSCutsceneManager.cutsceneCameraManager.FocusToObject(hive.fortressObj[fortressEnemyId].sphereTrans);
        // Shield radius is 80 × (t − 0.1) / 0.2: 0 at 10% of the duration, 80 at 30% and 360 at
        // the end.
        factory.planet.AnnihilateShield(hive.fortressObj[fortressEnemyId].sphereTrans.position, 80f * (float)((normalizedTime - 0.1f) / 0.2f), shootFx: false);
        for (int i = 0; i < laserStartTime.Length; i++)
        {
            // During each laser's window, the weapon turns 1° around its local y axis per frame
            // and fires a beam of random length between 3 and 8 from the first shoot point, with a
            // 0.03 cooldown.
            if (stateTimer >= laserStartTime[i] && stateTimer <= laserStartTime[i] + laserDuration[i])
            {
                hive.fortressObj[fortressEnemyId].frameVariations[2].rotWeap0.localEulerAngles = hive.fortressObj[fortressEnemyId].frameVariations[2].rotWeap0.localEulerAngles + new Vector3(0f, 1f, 0f);
                float range = UnityEngine.Random.Range(3f, 8f);
                hive.sector.model.AnalyzeRayDistance(hive.fortressObj[fortressEnemyId].frameVariations[2].shootPoints[0].position, hive.fortressObj[fortressEnemyId].frameVariations[2].shootPoints[0].up, range, out var minDist, out var _);
                hive.sector.dysonSpheres[hive.starIndex].swarm.BeamShootOnce(astroId: star.astroId, origin: hive.fortressObj[fortressEnemyId].frameVariations[2].shootPoints[0].position, direction: hive.fortressObj[fortressEnemyId].frameVariations[2].shootPoints[0].up, distance: range, cooldown: 0.03f);
            }
            // The explosion fires on the first frame within 5 s of the laser's start; continue
            // skips the laser effect check for that laser on that frame.
            if (shooted[i] == false && stateTimer >= laserStartTime[i] && stateTimer <= laserStartTime[i] + 5)
            {
                ESpecVFX clone = UnityEngine.Object.Instantiate(UIDFLaserBoom.eSpecVFX[0], factory.transform);
                // Offset from the fortress model's universe position to the star's rotated
                // universe position, brought into the frame given by the inverse of relativeRot.
                VectorLF3 relative = Maths.QInvRotateLF(GameMain.data.relativeRot, star.astroPose.uPos + VectorLF3.Rotate(star.runtimeRotation, star.position) - hive.fortressObj[fortressEnemyId].model.astroPose.uPos);
                AstroPose pos = hive.fortressObj[fortressEnemyId].model.astroPose;
                // Only pos.rot is read after this; the uPos written here is not used below.
                pos.uPos = new VectorLF3(99999999f, 99999999f, 99999999f);
                clone.pose.pos = hive.fortressObj[fortressEnemyId].model.position + (UnityEngine.Vector3)(Quaternion.Inverse(pos.rot) * relative);
                clone._OnCreate();
                shooted[i] = true;
                continue;
            }
            // From 0.25 s after the start until 3 s after the laser's window ends, the laser
            // effect is flagged isSkill.
            if (stateTimer >= laserStartTime[i] + 0.25f && stateTimer <= laserStartTime[i] + laserDuration[i] + 3f)
            {
                hive.fortressObj[fortressEnemyId].frameVariations[2].laserEffect[0].isSkill = true;
            }
        }
        // The camera looks from the origin along the fortress model's position direction.
        GSCutsceneManager.cutsceneCameraManager.transform.rotation = Quaternion.LookRotation(hive.fortressObj[fortressEnemyId].model.position.normalized);
    }

    public override void _OnLateUpdate()
    {
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
        UpdatePostProfile();
    }

    public void RemoveUnits()
    {
        if (lancerList != null)
        {
            // Removes all tracked units in one batch, then empties the list so repeated calls
            // remove nothing twice.
            hive.RemoveEnemyFinalBatch(lancerList.ToArray());
            lancerList.Clear();
        }
    }

    public void CreateUnits()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        // Starts by clearing the fortress and any units from an earlier call.
        hive.RemoveEnemyFinal(fortressEnemyId);
        RemoveUnits();
        for (int i = 0; i < sweepFrom.Length; i++)
        {
            UnityEngine.Vector3 from = sweepFrom[i].localPosition;
            UnityEngine.Vector3 to = sweepTo[i].localPosition;
            UnityEngine.Vector3 dir = (to - from).normalized;
            float dist = UnityEngine.Vector3.Distance(from, to);
            // Points are about 6 units apart: a distance of 30 gives span 5, step 6 and six
            // points, since j runs from 0 to span inclusive, ends included.
            int span = Mathf.RoundToInt(dist / 6f);
            UnityEngine.Vector3 step = dir * (dist / span);
            for (int j = 0; j <= span; j++)
            {
                // 108 units per point in three bands of 36: k 0–35 uses 2605 + k%6, 36–71 uses
                // 2610 + k%6 and 72–107 uses 2615 + k%6; k = 40 gives 2614.
                for (int k = 0; k < 108; k++)
                {
                    int localItemId = k % 6 + 2605;
                    if (k >= 36)
                    {
                        localItemId = k % 6 + 2610;
                    }
                    if (k >= 72)
                    {
                        localItemId = k % 6 + 2615;
                    }
                    int enemyDataId = hive.AddEnemyFinal(new EnemyData
                    {
                        originAstroId = star.astroId,
                        originStarGravity = star.gravity,
                        originPos = from + step * j,
                        protoId = localItemId,
                        originRot = Maths.SphericalRotation(from, UnityEngine.Random.value * 360f),
                        localId = 9999
                    }, star.astroId, localItemId, hive.starId);
                    // A negative id means the add failed, so only successful units are tracked and
                    // displayed.
                    if (enemyDataId >= 0)
                    {
                        lancerList.Add(enemyDataId);
                        hive.UpdateUnitDisplay(enemyDataId);
                    }
                }
            }
        }
    }

    public void UpdatePostProfile()
    {
        float normalizedTime = (float)(stateTimer / duration);
        if (stateTimer <= 10f)
        {
            // Exposure ramps from −2 to 0 over the first 10 s and is not written after that.
            VFPreload.postSystem.cutsceneExposure = Mathf.Lerp(-2f, 0f, (float)stateTimer / 10f);
        }
        // Chromatic aberration adds up to 0.5 over the default during the last 10% of the
        // duration.
        VFPreload.postSystem.cutsceneCAIntensity = CutsceneSystem.CADefault + Maths.SmoothStep(0f, 1f, (normalizedTime - 0.9f) / 0.1f) * 0.5f;
        VFPreload.postSystem.cutsceneFlashFactor = 0f;
        RenderSettings.fog = false;
    }
}
