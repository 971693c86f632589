/*
 * Plays a fleet salvo at the fortress whose id was stored in VFSave.fortressEnemyId. _OnInit
 * allocates fresh lists and zeroed formation arrays and places the massive shockwave at the
 * fortress's pose. CreateFleet spawns one enemy per leaf transform of fleets 1, 2 and 3: fleets 1
 * and 2 go into craftAList, fleet 3 into craftFList, and each unit also appends its running index
 * to enemyList. On the first _OnUpdate, five fleet animation objects are destroyed and each
 * craftAList unit is removed and replaced by a projectile enemy and a shot, whose ids append to
 * craftFList. From then on, every craftFList entry is moved each frame. RemoveFleet clears all of
 * the hive's enemies and adds trigger id 5 back to every hive.
 */
using CommonAPI;
using CommonAPI.Systems;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CSE_IcarusSpaceFleetSalvo : CutsceneExecutor
{

    [Header("Others")]
    public Transform[] fleets;
    /// <summary>
    /// shootTime becomes each projectile's duration; projectileLife / projectileFadeOut is integer
    /// division, so 25 and 10 give 2 and a life below the fade-out gives 0.
    /// </summary>
    public float shootTime;
    public int projectileLife;
    public int projectileFadeOut;
    public float warshipFAlbedoMul;
    public float warshipAAlbedoMul;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public EnemyDFHiveSystem hive;
    public bool shooted;
    public VectorLF3[] formation;
    public VectorLF3[] formation1;
    public List<int> craftAList;
    public List<int> craftFList;
    public List<int> enemyList;
    public List<Vector3> projectilePos;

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
        hive = sector.dfHives[0];
        // Replaces any assigned formation arrays with 36 and 16 zero vectors.
        formation = new VectorLF3[36];
        formation1 = new VectorLF3[16];
        craftAList = new List<int>();
        craftFList = new List<int>();
        enemyList = new List<int>();
        projectilePos = new List<Vector3>();
        EnemyData enemyData = hive.sector.enemyPool[VFSave.fortressEnemyId];
        VFAssets.massiveShockwavesData.actualShockwave.localPosition = enemyData.pos;
        VFAssets.massiveShockwavesData.actualShockwave.localRotation = enemyData.rot;
        // 0.0001 × 10 × 1.5 × 2.5 gives a uniform scale of 0.00375.
        VFAssets.massiveShockwavesData.actualShockwave.localScale = 0.0001f * 10 * 1.5f * 2.5f * Vector3.one;
        VFAssets.massiveShockwavesData.alphaMul = 0.7f;
        VFAssets.massiveShockwavesData.colorCurve.ExtendKeysBeforeBase(Extend.Ratio);
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        RemoveFleet();
    }

    public override void _OnOpen()
    {
    }

    public override void _OnClose()
    {

    }

    public override void _OnUpdate()
    {
        // shooted is set on the first update and never cleared here, so the salvo runs once.
        if (!shooted)
        {
            shooted = true;
            // fleets needs at least five entries, each with a SampleAnimation below a parent that
            // gets destroyed.
            UnityEngine.Object.Destroy(fleets[0].GetComponentInChildren<SampleAnimation>().transform.parent.gameObject);
            UnityEngine.Object.Destroy(fleets[1].GetComponentInChildren<SampleAnimation>().transform.parent.gameObject);
            UnityEngine.Object.Destroy(fleets[2].GetComponentInChildren<SampleAnimation>().transform.parent.gameObject);
            UnityEngine.Object.Destroy(fleets[3].GetComponentInChildren<SampleAnimation>().transform.parent.gameObject);
            UnityEngine.Object.Destroy(fleets[4].GetComponentInChildren<SampleAnimation>().transform.parent.gameObject);
            for (int j = 0; j < craftAList.Count; j++)
            {
                int id = craftAList[j];
                hive.RemoveEnemyFinal(id);
                EnemyData enemyData = hive.sector.enemyPool[VFSave.fortressEnemyId];
                // Direction from the fortress to fleets[2], used both to place the projectile and
                // as its facing.
                UnityEngine.Vector3 normalized2 = fleets[2].transform.position - enemyData.pos;
                UnityEngine.Quaternion quaternion = Quaternion.LookRotation(normalized2);
                UnityEngine.Vector3 randomWithinSphereSurface = HiveAstroProfileSettings.RandomWithinSphereSurface(5);
                // The spawn point lies 13333.33 forward of the fortress along that direction, plus
                // a random sphere-surface offset scaled by (1 + 0.5 × projectileId) × 0.01; a
                // projectileId of 0 gives 0.01.
                UnityEngine.Vector3 position = enemyData.pos + quaternion * ((1f + 0.5f * VFSave.projectileId) * 0.01f * randomWithinSphereSurface + 40000 / 3f * Vector3.forward);
                // Projectile prototypes cycle through 2605–2610 by j % 6; the local origin comes
                // from the astro at star.astroId × 100.
                int localArtifactId = hive.AddEnemyLocalProjectile(new EnemyData
                {
                    originAstroId = star.astroId,
                    duration = shootTime,
                    protoId = 2605 + j % 6,
                    pattern = 1,
                    originRot = Quaternion.LookRotation(normalized2),
                    originPos = position,
                    originLPos = Maths.QInvRotateLF(hive.sector.model.astros[star.astroId * 100].uRot, hive.sector.model.astros[star.astroId * 100].uPos)
                }, star.astroId, 2605 + j % 6, hive.starId);
                hive.UpdateUnitDisplay(localArtifactId);
                craftFList.Add(localArtifactId);
                VectorLF3 vLF3 = hive.sector.model.astros[star.astroId * 100].uPos + Maths.QRotateLF(hive.sector.model.astros[star.astroId * 100].uRot, hive.sector.enemyPool[id].pos);
                // Shot prototypes cycle through 7013–7018. The origin is formation1[j % 4] raised
                // 0.000875 on z, and the direction tilts by 35 on y and ∓35 on z depending on the
                // sign of y.
                hive.OnProjectileShootRelative(7013 + j % 6, formation1[j % 4] + new Vector3(0f, 0, 35 / 40000f), 2f / 3f, (vLF3 + new VectorLF3(0f, 35, vLF3.y > 0 ? -35f : 35f)).normalized, star.uPosition.normalized, star.uRotation, localArtifactId);
            }
        }
        // enemyList gains one entry per unit of fleets 1–3 in CreateFleet, and craftFList holds
        // the fleet 3 units plus one projectile per craftAList unit, so both have the same length
        // after the first update.
        for (int i = 0; i < craftFList.Count; i++)
        {
            int id = craftFList[i];
            // When enemyList[i] % 6 is nonzero the target is child 0 of a fleets[1] leaf,
            // otherwise child 1 of a fleets[2] leaf; the group is i / 4 and the item i % 4. The
            // power term only scales a vector that is then normalized, so the rotation depends
            // only on the first star's direction rotated 90° about x.
            hive.UpdateEnemyFinal(star.astroId, id, GameMain.history.techStates.Keys.ToArray(), enemyList[i] % 6 != 0 ? fleets[1].GetChild(0).GetChild((int)Mathf.Floor((float)i / 4)).GetChild(i % 4).GetChild(0).position.Local(star.astroPose) : fleets[2].GetChild(0).GetChild((int)Mathf.Floor((float)i / 4)).GetChild(i % 4).GetChild(1).position.Local(star.astroPose), Quaternion.LookRotation(Quaternion.Euler(90f, 0f, 0f) * (hive.sector.starSimulators[0].uPosition.normalized * Mathf.Pow(1.179125f, ((Mathf.Pow(520 / 20f + 3, 2) / 45 + (float)stateTimer * 0.05f) * 45) * (projectileLife / projectileFadeOut) * ((float)stateTimer / duration))).normalized), out _);
        }
    }

    public override void _OnLateUpdate()
    {
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }

    public void CreateFleet()
    {
        // First non-null orbit among slots 0–16, shared by all three fleets.
        AstroOrbitData originalOrbit = null;
        for (int i = 0; i < 17; i++)
        {
            originalOrbit = hive.starData.orbits[i];
            if (originalOrbit != null)
                break;
        }
        // capacity runs on across fleets 1–3 and indexes formation[2c + 1], so fleets 1 and 2
        // together can have at most 18 leaves; capacity1 counts only fleet 3 leaves against
        // formation1, allowing at most 8.
        int capacity = 0;
        int capacity1 = 0;
        Transform vfLancers8 = fleets[1].GetChild(0);
        for (int i = 0; i < vfLancers8.childCount; i++)
        {
            Transform commandItem = vfLancers8.GetChild(i);
            for (int j = 0; j < commandItem.childCount; j++)
            {
                Transform groupItem = commandItem.GetChild(j);
                for (int k = 0; k < groupItem.childCount; k++)
                {
                    int id = hive.AddEnemyFinal(new EnemyData
                    {
                        originAstroId = star.astroId,
                        originPos = groupItem.GetChild(k).position.Local(star.astroPose),
                        originRot = Quaternion.Euler(50,-90,0),
                        formationPos = originalOrbit,
                        protoId = 2600 + j,
                        modelId = GSCutsceneManager.hiveSectorModels[hive.index].unitModel.modelIndex,
                        icon2DSize = 1.5f * 13,
                        duration = 150f,
                        patternEndTime = 15,
                        behavior = 3,
                        port2Pos = groupItem.GetChild(k).position.Local(star.astroPose),
                        combatSpeed = 39f,
                    }, star.astroId, 2600 + j);
                    hive.UpdateUnitDisplay(id);
                    // The leaf transform is moved only after its position has been read for
                    // originPos and port2Pos: 0.000375 along the star direction plus a formation
                    // entry.
                    groupItem.GetChild(k).localPosition = ((hive.sector.starSimulators[0].uPosition.normalized * 300 / 20 / 40000) + formation[capacity * 2 + 1]).Local();
                    craftAList.Add(id);
                    enemyList.Add(capacity);
                    capacity++;
                }
            }
        }
        Transform vfLancers24 = fleets[2].GetChild(0);
        for (int i = 0; i < vfLancers24.childCount; i++)
        {
            Transform commandItem = vfLancers24.GetChild(i);
            for (int j = 0; j < commandItem.childCount; j++)
            {
                Transform groupItem = commandItem.GetChild(j);
                for (int k = 0; k < groupItem.childCount; k++)
                {
                    // Fleet 2 units keep identity originRot but get a uRot facing the star
                    // direction turned −90° about x, with a 4000 duration.
                    int id = hive.AddEnemyFinal(new EnemyData
                    {
                        originAstroId = star.astroId,
                        originPos = groupItem.GetChild(k).position.Local(star.astroPose),
                        originRot = Quaternion.identity,
                        formationPos = originalOrbit,
                        uRot = (Quaternion.Euler(-90f, 0, 0) * hive.sector.starSimulators[0].uPosition.normalized.ZToFrom()),
                        protoId = 2600 + j,
                        modelId = GSCutsceneManager.hiveSectorModels[hive.index].unitModel.modelIndex,
                        icon2DSize = 1.5f * 13,
                        duration = 4000,
                        patternEndTime = 4000,
                        behavior = 3,
                        port2Pos = groupItem.GetChild(k).position.Local(star.astroPose),
                        combatSpeed = 39f,
                    }, star.astroId, 2600 + j);
                    hive.UpdateUnitDisplay(id);
                    groupItem.GetChild(k).localPosition = ((hive.sector.starSimulators[0].uPosition.normalized * 300 / 20 / 40000) + formation[capacity * 2 + 1]).Local();
                    craftAList.Add(id);
                    enemyList.Add(capacity);
                    capacity++;
                }
            }
        }
        Transform vfLancers = fleets[3].GetChild(0);
        for (int i = 0; i < vfLancers.childCount; i++)
        {
            Transform commandItem = vfLancers.GetChild(i);
            for (int j = 0; j < commandItem.childCount; j++)
            {
                Transform groupItem = commandItem.GetChild(j);
                for (int k = 0; k < groupItem.childCount; k++)
                {
                    int id = hive.AddEnemyFinal(new EnemyData
                    {
                        originAstroId = star.astroId,
                        originPos = groupItem.GetChild(k).position.Local(star.astroPose),
                        originRot = Quaternion.identity,
                        formationPos = originalOrbit,
                        uRot = Quaternion.Euler(-90f, 0f, 0f) * (hive.sector.starSimulators[0].uPosition.normalized * Mathf.Pow(1.179125f, ((Mathf.Pow(520 / 20f + 3, 2) / 45 + (float)stateTimer * 0.05f) * 45) * (projectileLife / projectileFadeOut) * ((float)stateTimer / duration))).ZToFrom(),
                        protoId = 2600 + j,
                        modelId = GSCutsceneManager.hiveSectorModels[hive.index].unitModel.modelIndex,
                        icon2DSize = 1.5f * 13,
                        duration = 4000,
                        patternEndTime = 1500,
                        behavior = 3,
                        port2Pos = groupItem.GetChild(k).position.Local(star.astroPose),
                        combatSpeed = 39f,
                    }, star.astroId, 2600 + j);
                    hive.UpdateUnitDisplay(id);
                    // At stateTimer 0 the exponent is 0 and the multiplier 1, so the leaf starts
                    // one unit along the star direction from its formation1 entry.
                    groupItem.GetChild(k).localPosition = hive.sector.starSimulators[0].uPosition.normalized * Mathf.Pow(1.179125f, ((float)(stateTimer) * 45) * (projectileLife / projectileFadeOut) * ((float)stateTimer / duration)) + formation1[capacity1 * 2 + 1];
                    craftFList.Add(id);
                    enemyList.Add(capacity);
                    capacity++;
                    capacity1++;
                }
            }
        }
    }

    public void RemoveFleet()
    {
        // Clears every enemy of this hive, including projectiles and units not in the lists, then
        // re-adds trigger id 5 to this hive and all others.
        hive.ClearEnemyAll();
        hive.calcTriggerId.Add(5);
        for (int i = 0; i < sector.dfHives.Length; i++)
        {
            if (i == hive.index)
                continue;
            sector.dfHives[i].calcTriggerId.Add(5);
        }
    }
}
