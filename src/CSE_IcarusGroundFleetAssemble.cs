/*
 * Moves the icarus object along one path while a formation of craft enemies cycles around points
 * on a second path. _OnInit caches both path lengths and binds each animation event to a common
 * effect. It also halves the formation sizes. CreateUnits spawns the craft at the icarus path
 * start, minus formOffset. _OnUpdate moves icarus, recolors each craft by its phase and turns the
 * camera toward icarus. FixedUpdate positions each craft from its phase, and removal runs on close
 * and on free.
 */
using CommonAPI;
using CommonAPI.Systems;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CSE_IcarusGroundFleetAssemble : CutsceneExecutor
{

    [Header("Others")]
    public GameObject icarus;
    public AnimationClip animClip;
    public SampleAnimation icarusAnim;
    public ParticleSystem[] flames;
    public GALRIDOR.BezierPath icarusPath;
    public AnimationCurve icarusMovementCurve;
    public float icarusPathLength;
    public GALRIDOR.BezierPath craftPath;
    public AnimationCurve craftMovementCurve;
    public float craftPathLength;
    public float formWidth;
    public float formLength;
    public float formHeight;
    public float zOffset;
    public float frequency;
    public int offset;
    public float amp;
    public Vector3 formOffset;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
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
        factory = GameMain.data.factories[planet.factoryIndex];
        craftList = new List<int>();
        icarusPathLength = icarusPath.GetLength();
        craftPathLength = craftPath.GetLength();
        // The clip plays once rather than looping.
        animClip.wrapMode = WrapMode.Once;
        for (int i = 0; i < animClip.events.Length; i++)
        {
            AnimationEvent animEvent = animClip.events[i];
            // Each event's intParameter is read as an ECutsceneEffect and used to look up the
            // common effect whose GameObject becomes the event's object parameter.
            animEvent.objectReferenceParameter = CutsceneSystem.commonEffects[(ECutsceneEffect)animEvent.intParameter].gameObject;
        }
        icarusMovementCurve.ExtendKeysBeforeBase(Extend.Ratio);
        // The three sizes are halved in place, so later math works with half sizes; running
        // _OnInit again would halve them again.
        formHeight *= 0.5f;
        formLength *= 0.5f;
        formWidth *= 0.5f;
        omitted = true;
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        UnityEngine.Object.Destroy(icarus);
        RemoveUnits();
    }

    public override void _OnOpen()
    {

    }

    public override void _OnClose()
    {
        RemoveUnits();
    }

    public override void _OnUpdate()
    {
        UpdateIcarus();
        UpdateUnits();
        // Samples the same path point UpdateIcarus just used, so the camera turns toward icarus's
        // current position.
        UnityEngine.Vector3 position = icarusPath.GetPoint(icarusMovementCurve.Evaluate((float)stateTimer) * icarusPathLength);
        GSCutsceneManager.cutsceneCameraManager.transform.rotation = Quaternion.LookRotation(position - GSCutsceneManager.cutsceneCameraManager.transform.position);
    }

    public void FixedUpdate()
    {
        EnemyDFHiveSystem hive = sector.dfHives[VFSave.hiveIndex];
        for (int i = 0; i < craftList.Count; i++)
        {
            int id = craftList[i];
            // Phase in degrees, offset by the enemy id, offset and frequency so craft are spread
            // around the cycle. C#'s % keeps the sign of its left side, so a negative sum gives a
            // negative phase that falls to the default switch arm.
            float normalizedTime = (float)((stateTimer + ((id - 1 - VFSave.maxCraft) * 15 / VFSave.maxCraft + offset) * 360 / frequency) % 360);
            // x uses the length term in the phase window [330, 60) and the width term elsewhere.
            // The switch arms are tested top-down from ≥330 to ≥30, so their order decides which
            // segment applies.
            Vector3 pos = new Vector3((normalizedTime < 60 || normalizedTime >= 360f - 30 ? 1 - formLength / Mathf.Abs(1 - formLength) : 1 - formWidth / Mathf.Abs(1 - formWidth)) * -1, 0f, 0f) + normalizedTime switch
            {
                >= 360f - 30 => new Vector3(0f, (-1 + normalizedTime / (360f - 30)) * formHeight, -zOffset),
                >= 360f - 60 => new Vector3(0f, 1 - normalizedTime / (360 - 30) * formHeight, -zOffset),
                >= 180f + 60 => new Vector3(0f, -formHeight * ((-normalizedTime / 60) * 2 + 3), 0f),
                >= 180f => new Vector3(0f, -formHeight * 3, -zOffset + zOffset / 60 * (normalizedTime - 180f)),
                >= 60 => new Vector3(0f, -formHeight * ((normalizedTime - 180f) / 60 * 2 - 1), zOffset),
                >= 30 => new Vector3(0f, formHeight * ((normalizedTime - 30) / 30), zOffset),
                _ => new Vector3(0f, formHeight * (normalizedTime / 30), -zOffset + zOffset / 30 * normalizedTime)
            };
            // Amplitude envelope by phase: 45 gives 0.5, 135 gives 0.5, 225 gives −0.5 and 315
            // gives 0.5, each times amp.
            pos *= amp * (normalizedTime < 90 ? normalizedTime / 90 : normalizedTime >= 360f - 90 ? (360f - normalizedTime) / 90 : normalizedTime < 180f ? 1 - (normalizedTime - 90) / 90 : normalizedTime >= 360f - 180f ? 1 - ((360f - normalizedTime) / 90) : normalizedTime < 180f + 90 ? 2 - ((normalizedTime - 90) / 90) : 2 - ((normalizedTime - 180f) / 90));
            // After scaling, x and z are shifted by 1 and y is doubled.
            pos.x += 1;
            pos.y *= 2;
            pos.z += 1;
            // The formation centre moves along craftPath with the curve sampled at stateTimer /
            // 20, shifted on x by 8 × the same length term used for pos.x; every craft is kept at
            // identity rotation.
            hive.UpdateEnemyFinal(star.astroId, id, GameMain.history.techStates.Keys.ToArray(), craftPath.GetPoint(craftMovementCurve.Evaluate((float)stateTimer / 20f) * craftPathLength) + pos - new Vector3(8f * (1 - formLength / Mathf.Abs(1 - formLength)), 0f, 0f), Quaternion.identity, out _);
        }
    }

    public override void _OnLateUpdate()
    {
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }

    public void UpdateIcarus()
    {
        icarus.transform.position = icarusPath.GetPoint(icarusMovementCurve.Evaluate((float)stateTimer) * icarusPathLength);
    }

    public void UpdateUnits()
    {
        for (int i = 0; i < craftList.Count; i++)
        {
            float normalizedTime = (float)((stateTimer + ((craftList[i] - 1 - VFSave.maxCraft) * 15 / VFSave.maxCraft + offset) * 360 / frequency) % 360);
            // Taken by ref, so the color writes go straight into the sector pool entry.
            ref EnemyData enemyData = ref sector.enemyPool[craftList[i]];
            // Craft within 90° of phase 0 are tinted blue, all others orange; color is the
            // HDR-normalized rim color.
            if (normalizedTime >= 360 - 90 || normalizedTime < 90)
            {
                enemyData.rimColor = new Color(0f, 0.5f, 1f, 1f);
            }
            else
            {
                enemyData.rimColor = new Color(1f, 0.5f, 0f, 1f);
            }
            enemyData.color = enemyData.rimColor.NormalizeHDR();
        }
    }

    public void CreateUnits()
    {
        EnemyDFHiveSystem hive = sector.dfHives[VFSave.hiveIndex];
        // The loop runs to the list's Capacity, its allocated size, not its Count.
        for (int i = 0; i < VFSave.VFLancers.Capacity; i++)
        {
            // Added through sector.AddEnemyData and then registered with the hive by
            // RegisterEnemyLocalComp, rather than through AddEnemyFinal.
            int enemyDataId = hive.sector.AddEnemyData(new EnemyData
            {
                originAstroId = star.astroId,
                originStarGravity = star.gravity,
                originPos = icarusPath.GetPoint(icarusMovementCurve.Evaluate(0)) - formOffset,
                protoId = 2623,
                originRot = Maths.SphericalRotation(Vector3.zero, UnityEngine.Random.value * 360f),
                pattern = 4,
                duration = 600f,
                patternEndTime = 0,
            });
            hive.RegisterEnemyLocalComp(enemyDataId, star.astroId, hive.starId);
            hive.UpdateUnitDisplay(enemyDataId);
            craftList.Add(enemyDataId);
        }
    }

    public void RemoveUnits()
    {
        if (craftList != null)
        {
            EnemyDFHiveSystem hive = sector.dfHives[VFSave.hiveIndex];
            hive.RemoveEnemyFinalBatch(craftList.ToArray());
        }
    }
}
