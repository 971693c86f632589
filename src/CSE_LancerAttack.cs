/*
 * Empties the enemies of planet index 2's factory and can then fill sweep lines with random ground
 * units. _OnInit removes, along with their components, every enemy whose pool slot holds its own
 * id below enemyCursor, and logs each index. CreateUnits places 30 units at each point spaced
 * along every sweepFrom/sweepTo pair and tracks successful ids in lancerList. _OnFree resets the
 * camera and batch-removes those ids.
 */
using CommonAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CSE_LancerAttack : CutsceneExecutor
{

    [Header("Others")]
    public Transform[] lancerPoses;
    public Transform[] sweepFrom;
    public Transform[] sweepTo;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public EnemyDFHiveSystem hive;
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
        lancerList = new List<int>();
        for (int i = 0; i < factory.enemyCursor; i++)
        {
            // A slot counts as live when the id stored in it equals its index.
            if (factory.enemyPool[i].id == i)
            {
                factory.RemoveEnemyWithComponents(i);
                GS2.Warn(i);
            }
        }
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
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

    }

    public override void _OnLateUpdate()
    {
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }

    public void CreateUnits()
    {
        for (int i = 0; i < sweepFrom.Length; i++)
        {
            UnityEngine.Vector3 from = sweepFrom[i].localPosition;
            UnityEngine.Vector3 to = sweepTo[i].localPosition;
            UnityEngine.Vector3 dir = (to - from).normalized;
            float dist = UnityEngine.Vector3.Distance(from, to);
            // Points are about 1.333 units apart: a distance of 4 gives span 3 and four points,
            // ends included.
            int span = Mathf.RoundToInt(dist / 1.333f);
            UnityEngine.Vector3 step = dir * (dist / span);
            for (int j = 0; j <= span; j++)
            {
                for (int _k = 0; _k < 30; _k++)
                {
                    // Unity's integer Random.Range excludes its upper bound, so prototypes run
                    // from 2605 to 2610.
                    int localItemId = UnityEngine.Random.Range(2605, 2611);
                    int enemyDataId = hive.AddEnemyFinal(new EnemyData
                    {
                        originAstroId = star.astroId,
                        originStarGravity = star.gravity,
                        originPos = from + step * j,
                        protoId = localItemId,
                        originRot = Maths.SphericalRotation(from, UnityEngine.Random.value * 360f),
                        localId = 9999
                    }, star.astroId, localItemId, hive.starId);
                    // Negative ids mark failed adds; they are neither tracked nor displayed.
                    if (enemyDataId >= 0)
                    {
                        lancerList.Add(enemyDataId);
                        hive.UpdateUnitDisplay(enemyDataId);
                    }
                }
            }
        }
    }

    public void RemoveUnits()
    {
        if (lancerList != null)
        {
            hive.RemoveEnemyFinalBatch(lancerList.ToArray());
        }
    }
}
