/*
 * Uses the first hive of the sector around the star named in _OnInit. _OnInit resets the camera
 * and kills and removes that hive's fortress base. CreateFleet adds one unit for each astro that
 * StellarID2Astro returns for uniStar, taking formation entries in order. _OnFree clears every
 * enemy of the hive and then batch-removes the tracked ids. UpdateCameraPose is overridden with an
 * empty body, so this executor never changes the camera pose through it.
 */
using CommonAPI;
using CommonAPI.Systems;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CSE_HiveFleetAssemble : CutsceneExecutor
{

    [Header("Others")]
    public Transform fleetGroup;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public EnemyDFHiveSystem hive;
    public AstroOrbitData originalOrbit;
    public VectorLF3[] formation;
    public List<int> removeList;

    public override void _OnCreate()
    {

    }

    public override void _OnDestroy()
    {

    }

    public override bool _OnInit()
    {
        sector = GameMain.data.spaceSector;
        star = GSCutsceneManager.GetStarByName("HIP85975");
        planet = star.planets[0];
        hive = sector.dfHives[0];
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        GSCutsceneManager.cutsceneCameraManager.transform.localScale = Vector3.one;
        hive.KillEnemyFinal(hive.fortressBaseId, null);
        hive.RemoveEnemyFinal(hive.fortressBaseId);
        removeList = new List<int>();
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        GSCutsceneManager.cutsceneCameraManager.transform.localScale = Vector3.one;
        // ClearEnemyAll runs before RemoveFleet, which removes the ids the fleet recorded.
        hive.ClearEnemyAll();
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

    }

    public override void _OnLateUpdate()
    {
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);

    }

    public override void UpdateCameraPose()
    {
    }

    public void CreateFleet()
    {
        int capacity = 0;
        AstroData[] galaxyAstroDatas = GalaxyData.StellarID2Astro(GSCutsceneManager.uniStar.id);
        AstroData[] array = galaxyAstroDatas;
        foreach (AstroData astroData in array)
        {
            // The astro's offset from the star, divided by 400000; an offset of 800000 units
            // becomes 2.
            VectorLF3 uPos = (astroData.uPos - star.uPosition) / 400000;
            // capacity indexes formation, so formation needs at least as many entries as there are
            // astros.
            int enemyDataId = hive.AddEnemyFinal(new EnemyData
            {
                originAstroId = star.astroId,
                originStarGravity = star.gravity,
                originPos = formation[capacity] + new Vector3(0f, 0f, 0f),
                protoId = 2703,
                duration = 150f,
                patternEndTime = 999,
                originRot = Maths.SphericalRotation(Vector3.zero, UnityEngine.Random.value * 360f),
                uPos = uPos,
            }, star.astroId, 2703, hive.starId);
            hive.UpdateUnitDisplay(enemyDataId);
            removeList.Add(enemyDataId);
            capacity++;
        }
    }

    public void RemoveFleet()
    {
        if (removeList != null)
        {
            hive.RemoveEnemyFinalBatch(removeList.ToArray());
        }
    }
}
