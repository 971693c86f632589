/*
 * Assembles a space fleet around the icarus object near planet index 2 of the named star. Each
 * frame fleets 3 to 0 are updated in turn. Fleet 0 grows toward a fixed scale by the time of the
 * first animation event. Every later fleet circles icarus once its predecessor has a nonzero
 * scale, then spirals around the star and shrinks. When one shrinks below magnitude 1, warship
 * enemies are added for every dynamicWarships entry, icarus is destroyed and loopAnimation is set.
 * CreateFleet adds one enemy per leaf transform under fleets[0] and records it in craftList; the
 * last loop of _OnUpdate moves the first four of them.
 */
using CommonAPI;
using CommonAPI.Systems;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CSE_IcarusSpaceFleetAssemble : CutsceneExecutor
{

    [Header("Others")]
    public GameObject icarus;
    public AnimationClip animClip;
    public SampleAnimation icarusAnim;
    public ParticleSystem[] flames;
    /// <summary>
    /// fleets needs four entries; pathLengths is indexed by the command-item index in CreateFleet.
    /// </summary>
    public Transform[] fleets;
    public Transform[] dynamicWarships;
    public float[] pathLengths;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public EnemyDFHiveSystem hive;
    public VectorLF3[] formation;
    public List<int> craftList;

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
        craftList = new List<int>();
        animClip.wrapMode = WrapMode.Once;
        for (int i = 0; i < animClip.events.Length; i++)
        {
            AnimationEvent animEvent = animClip.events[i];
            animEvent.objectReferenceParameter = CutsceneSystem.commonEffects[(ECutsceneEffect)animEvent.intParameter].gameObject;
        }
        omitted = true;
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        for (int i = 0; i < sector.dfHives.Length; i++)
        {
            if (i == hive.index)
                continue;
            // Adds trigger id 5 back to every hive except the one used here.
            sector.dfHives[i].calcTriggerId.Add(5);
        }
        UnityEngine.Object.Destroy(icarus);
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
        // Runs from 3 down to 0, so each fleet reads fleets[i − 1]'s scale before that fleet is
        // updated this frame.
        for (int i = 3; i >= 0; i--)
        {
            Transform vfLancers = fleets[i];
            fleets[i].transform.Rotate(star.uPosition.normalized, star.gravity / 50f * Time.deltaTime * GameMain.timei, Space.World);
            fleets[i].transform.rotation = Quaternion.LookRotation(fleets[i].transform.position.normalized);
            if (i == 0)
            {
                // The scale lerps from 1 toward (3.32468, 3.32468, 3.56468) as stateTimer × timei
                // approaches the first event's time, capped at 1; animClip needs at least one
                // event.
                fleets[i].localScale = Vector3.Lerp(Vector3.one, new Vector3(3.32468f, 3.32468f, 3.56468f), Math.Min((float)(stateTimer * GameMain.timei / animClip.events[0].time), 1));
                continue;
            }
            // After icarus is destroyed, Unity's overloaded null check makes it compare equal to
            // null, so this branch is skipped for the remaining fleets.
            if (icarus != null && fleets[i - 1].localScale.magnitude > Vector3.zero.magnitude)
            {
                // Gap between the two centres, less icarus's x scale and the fleet's x scale.
                float distance = Vector3.Distance(vfLancers.position, icarus.transform.position) - icarus.transform.localScale.x - vfLancers.localScale.x;
                // Circumference at that gap: a gap of 100 gives about 628.3, which is under 1050,
                // so the fleet stays in the first phase.
                float ringCapacity = distance * 2 * Mathf.PI;
                Vector3 axis = fleets[i].position;
                Vector3 direction = icarus.transform.position - fleets[i].transform.position;
                float angle = Vector3.SignedAngle(Quaternion.AngleAxis(VectorLF3.Angle((VectorLF3)direction.normalized, VectorLF3.Cross((VectorLF3)axis, (VectorLF3)direction)), axis) * direction, Quaternion.AngleAxis(VectorLF3.Angle((VectorLF3)direction.normalized, VectorLF3.Cross((VectorLF3)axis, (VectorLF3)direction)), axis) * fleets[i - 1].localScale.normalized, axis);
                float angularVelocity = fleets[i - 1].localScale.magnitude * icarus.transform.localScale.magnitude / distance * i;
                // Orbits icarus by angle / distance / 2 degrees per frame around the fleet's
                // position axis.
                vfLancers.transform.RotateAround(icarus.transform.position, axis, angle / distance / 2);
                vfLancers.rotation = Quaternion.Euler(Vector3.zero) * vfLancers.position.normalized.ZToFrom();
                if (ringCapacity < 1050f)
                {
                    // NormalizeTo to a tenth of the current magnitude and then × 10 keeps the
                    // scale's magnitude while changing its direction.
                    vfLancers.localScale = Maths.NormalizeTo(Vector3.Lerp(star.uPosition, vfLancers.position, ringCapacity / 1050f) + star.uPosition.normalized * (ringCapacity / 1050f) * 0.4f - star.uPosition, vfLancers.localScale.magnitude / 10f) * 10f;
                    continue;
                }
                // Subtracts 1050 / 2π ≈ 167.1, the gap at which the circumference reaches 1050.
                distance -= 1050f / (2 * Mathf.PI);
                vfLancers.transform.RotateAround(star.uPosition, vfLancers.up, angle / distance * i);
                // Shrinks each component by 0.03 per frame, floored at 0; from (1,1,1) it takes 15
                // frames to reach (0.55,0.55,0.55), whose magnitude 0.95 triggers the warships.
                vfLancers.localScale = Vector3.Max(vfLancers.localScale - Vector3.one * 0.03f, Vector3.zero);
                if (vfLancers.localScale.magnitude < 1)
                {
                    for (int k = 0; k < dynamicWarships.Length; k++)
                    {
                        AstroOrbitData originalOrbit = null;
                        for (int j = 0; j < 17; j++)
                        {
                            originalOrbit = hive.starData.orbits[j];
                            if (originalOrbit != null)
                                break;
                        }
                        // One warship per dynamicWarships entry with prototype 2615 + k. It is
                        // moved to that entry's local position by an update that passes a null
                        // tech array and true as the final argument.
                        int id = hive.AddEnemyFinal(new EnemyData
                        {
                            originAstroId = star.astroId,
                            originPos = new Vector3(),
                            originRot = Quaternion.identity,
                            formationPos = originalOrbit,
                            protoId = 2615 + k,
                            modelId = GSCutsceneManager.hiveSectorModels[hive.index].unitModel.modelIndex,
                            icon2DSize = 1.5f * 13,
                            duration = 4000,
                            patternEndTime = 1500,
                            behavior = 3,
                            port2Pos = icarus.transform.position + new Vector3(0f, 3000 / 40000f / 2, 0f) + new Vector3(-2000f + 154f, 0 / 40000f, 0f),
                            combatSpeed = 39f,
                        }, star.astroId, 2615 + k);
                        hive.UpdateUnitDisplay(id);
                        hive.UpdateEnemyFinal(star.astroId, id, null, dynamicWarships[k].localPosition, Quaternion.identity, out _, true);
                    }
                    // Destroys icarus immediately and sets loopAnimation; lower-numbered fleets
                    // then skip their icarus branch in the same frame.
                    DestroyImmediate(icarus);
                    loopAnimation = true;
                }
            }
        }
        // Needs at least four ids in craftList. Each craft moves along the first star simulator's
        // direction at its speed magnitude × stateTimer from formation[i].
        for (int i = 0; i < 4; i++)
        {
            EnemyData enemyData = sector.enemyPool[craftList[i]];
            hive.UpdateEnemyFinal(star.astroId, enemyData.id, GameMain.history.techStates.Keys.ToArray(), hive.sector.starSimulators[0].uPosition.normalized * enemyData.v.magnitude * (float)stateTimer + formation[i], enemyData.originRot, out _);
        }
    }

    public override void _OnLateUpdate()
    {
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }

    public void CreateFleet()
    {
        int capacity = 0;
        // Walks fleets[0]'s first child, then command items, then groups, then leaves, creating
        // one enemy per leaf with prototype 2600 + the command index.
        Transform vfLancers = fleets[0].GetChild(0);
        for (int i = 0; i < vfLancers.childCount; i++)
        {
            Transform commandItem = vfLancers.GetChild(i);
            for (int j = 0; j < commandItem.childCount; j++)
            {
                Transform groupItem = commandItem.GetChild(j);
                for (int k = 0; k < groupItem.childCount; k++)
                {
                    AstroOrbitData originalOrbit = null;
                    for (int p = 0; p < 17; p++)
                    {
                        originalOrbit = hive.starData.orbits[p];
                        if (originalOrbit != null)
                            break;
                    }
                    // 3000 / 40000 is integer division, so the y term evaluates to 0. The slerp
                    // factor (k + 10) / 20 is 0.5 for k = 0 and 0.55 for k = 1. port2Pos differs
                    // from originPos only by x: +154 against −1846. formation needs two entries
                    // per leaf.
                    int id = hive.AddEnemyFinal(new EnemyData
                    {
                        originAstroId = star.astroId,
                        originPos = icarus.transform.position + new Vector3(0f, 3000 / 40000f / 2, 0f) + Vector3.Slerp(formation[capacity * 2] + new Vector3(-0.1f, 0f, 0f), formation[capacity * 2 + 1] + new Vector3(-0.1f, 0f, 0f), ((k + 10f) / 10f) / 2f) + new Vector3(-2000f + 154f, 0 / 40000f, 0f),
                        formationPos = originalOrbit,
                        originRot = Quaternion.Euler(0, -90, 0),
                        uRot = Quaternion.Euler(0, -90, 0),
                        icon2DSize = 1.5f * 13,
                        protoId = 2600 + i,
                        modelId = GSCutsceneManager.hiveSectorModels[hive.index].unitModel.modelIndex,
                        duration = 4000,
                        patternEndTime = 1500,
                        behavior = 3,
                        port2Pos = icarus.transform.position + new Vector3(0f, 3000 / 40000f / 2, 0f) + Vector3.Slerp(formation[capacity * 2] + new Vector3(-0.1f, 0f, 0f), formation[capacity * 2 + 1] + new Vector3(-0.1f, 0f, 0f), ((k + 10f) / 10f) / 2f) + new Vector3(154f, 0 / 40000f, 0f),
                        combatSpeed = 39f,
                    }, star.astroId, 2600 + i);
                    hive.RegisterEnemyLocalComp(id, star.astroId, hive.starId);
                    hive.UpdateUnitDisplay(id);
                    // The two direction terms add to direction × (pathLengths[i] − 154), plus
                    // formation[2 × capacity].
                    groupItem.GetChild(k).localPosition = hive.sector.starSimulators[0].uPosition.normalized * (pathLengths[i] - 2000f - 154f) + hive.sector.starSimulators[0].uPosition.normalized * 2000f + formation[capacity * 2];
                    craftList.Add(id);
                    capacity++;
                }
            }
        }
    }

    public void RemoveFleet()
    {
        if (craftList != null)
        {
            hive.RemoveEnemyFinalBatch(craftList.ToArray());
        }
    }
}
