/*
 * Showcases a hive of the named star with its fleets. _OnInit swaps the hive materials, clears the
 * hive's enemies and adjusts the calcTriggerId sets of the hives. _OnUpdate rebuilds the star
 * simulators' universe positions each frame through UpdateUniversalPosition, so the star appears
 * at starPos with rotation starRot. CreateFleets adds one unit per entry of hiveShowcasingFleets,
 * and _OnFree restores the materials, camera and trigger id 5 before removing those units.
 */
using CommonAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CSE_HiveShowcase : CutsceneExecutor
{

    /// <summary>
    /// starPos and starRot are passed to UpdateUniversalPosition as the camera position and
    /// rotation.
    /// </summary>
    [Header("Others")]
    public Vector3 starPos;
    public Vector3 starRot;
    public Transform fleetGroup;
    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public EnemyDFHiveSystem hive;
    public AstroOrbitData originalOrbit;
    public VectorLF3[] lancerOffset;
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
        star = GSCutsceneManager.GetStarByName("RohanOmega");
        planet = star.planets[0];
        hive = sector.dfHives[GSCutsceneManager.hiveAstroIndex];
        GSCutsceneManager.cutsceneCameraManager.originalHiveMat.enable = false;
        GSCutsceneManager.cutsceneCameraManager.hiveMat.enable = true;
        hive.ClearEnemyAll();
        // This hive loses only id 5, while every other hive's set is emptied entirely; _OnFree
        // adds back only 5 to each hive.
        hive.calcTriggerId.Remove(5);
        for (int i = 0; i < sector.dfHives.Length; i++)
        {
            if (i == hive.index)
                continue;
            sector.dfHives[i].calcTriggerId.Clear();
        }
        // Takes the first non-null orbit among slots 0–16; if all are null, originalOrbit ends up
        // null.
        for (int j = 0; j < 17; j++)
        {
            originalOrbit = hive.starData.orbits[j];
            if (originalOrbit != null)
                break;
        }
        starSimulatorId = hive.starId;
        removeList = new List<int>();
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.originalHiveMat.enable = true;
        GSCutsceneManager.cutsceneCameraManager.hiveMat.enable = false;
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        GSCutsceneManager.cutsceneCameraManager.transform.localScale = Vector3.one;
        for (int i = 0; i < sector.dfHives.Length; i++)
        {
            if (i == hive.index)
                continue;
            sector.dfHives[i].calcTriggerId.Add(5);
        }
        hive.calcTriggerId.Add(5);
        RemoveFleets();
    }

    public override void _OnOpen()
    {

    }

    public override void _OnClose()
    {

    }

    public override void _OnUpdate()
    {
        // When astroId × 100 exceeds the planet count, the star data's local planet is used as the
        // position source; otherwise the star itself is.
        AstroData astroData = star.astroId * 100 > star.planetCount ? star.starData.GetLocalPlanet() : star;
        UnityEngine.Vector3 hivePosition = starPos;
        UnityEngine.Quaternion hiveRotation = Quaternion.Euler(starRot.x, starRot.y, starRot.z);
        UpdateUniversalPosition(planet.factory.planet.star.starData.simulator, astroData.uPos, hivePosition, hiveRotation);
    }

    public override void _OnLateUpdate()
    {
        MeshRenderer partMesh;
        MaterialPropertyBlock materialPropertyBlock;
        // Both the dyson sphere and its mask are checked, so a star without them skips the shader
        // update but still sets theme and music.
        if (hive.sector.dysonSpheres[hive.starIndex] != null)
            if (hive.sector.dysonSpheres[hive.starIndex].rStarMask != null)
            {
                partMesh = hive.sector.dysonSpheres[hive.starIndex].rStarMask.partMesh;
                materialPropertyBlock = hive.sector.dysonSpheres[hive.starIndex].rStarMask.materialPropertyBlock;
                materialPropertyBlock.SetFloat("_Control", 1f);
                materialPropertyBlock.SetMatrix("_InvCameraDistScale", VFShaders.invCameraDistScale);
                partMesh.SetPropertyBlock(materialPropertyBlock, 0);
            }
       
        SetPlayerTheme(star.uPosition, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }

    public override void UpdateCameraPose()
    {
    }

    public void UpdateUniversalPosition(StarSimulator starSimulator, VectorLF3 overridePos, UnityEngine.Vector3 cameraPos, UnityEngine.Quaternion cameraRot)
    {
        // Rotation from relativeRot's inverse combined with the simulator's rotation, as a matrix
        // for every star mask's _Rotation1.
        Matrix4x4 m = Maths.QMultiply(Maths.QInverse(GameMain.data.relativeRot), starSimulator.uRot.ToF()).ToMatrix4x4();
        // The simulator's own previous position is rescaled to the star's distance, rotated by
        // relativeRot's inverse and offset by overridePos.
        starSimulator.uPosition = overridePos + Maths.QInvRotate(GameMain.data.relativeRot, Maths.NormalizeTo(starSimulator.uPosition, star.uPosition.magnitude));
        starSimulator.uRotation = starSimulator.uRotation.PREMUL(Quaternion.Inverse(GameMain.data.relativeRot));
        // The simulators and renderers are refreshed first; the loop then overwrites each
        // simulator's astroPose and material matrices.
        sector.UpdateStarSimulators();
        sector.model.ResetStarRenderers();
        for (int i = 0; i < sector.starSimulators.Length; i++)
        {
            StarSimulator starSim = sector.starSimulators[i];
            starSim.astroPose.uPos = overridePos + Maths.QInvRotate(GameMain.data.relativeRot, Maths.NormalizeTo(starSim.uPosition, star.uPosition.magnitude));
            starSim.rStarMask.partMesh.material.SetMatrix("_Rotation1", m);
            // All three matrices translate by overridePos − cameraPos. _World2FOWS uses the
            // translation itself, and the two FOW2World matrices use its inverse.
            starSim.rStarVapor.mesh.material.SetMatrix("_FOW2World", Matrix4x4.TRS(overridePos.ToF() - cameraPos, Quaternion.identity, Vector3.one).inverse);
            starSim.rStarLight.rDisk.partMesh.material.SetMatrix("_World2FOWS", Matrix4x4.TRS(overridePos.ToF() - cameraPos, Quaternion.identity, Vector3.one));
            starSim.rStarLight.uLight.mesh.material.SetMatrix("_FOW2World2", Matrix4x4.TRS(overridePos.ToF() - cameraPos, Quaternion.identity, Vector3.one).inverse);
        }
    }

    public void CreateFleets()
    {
        int capacity = 0;
        EnemyUnitPrefabDesc enemyUnitPrefabDesc = LDB.models.enemyUnitPrefabDescArray[0];
        // omega is 2π/8 ≈ 0.785. radius is 513000 / 40000 = 12.825, computed in float because the
        // divisor is 40000f.
        AstroOrbitData vfLancerOrbit = new AstroOrbitData
        {
            omega = 2 * Mathf.PI * 1 / 8,
            phase = 0,
            radius = 513 * 1000 / 40000f,
            zFactor = 0,
        };
        foreach (var fleet in GSCutsceneManager.hiveShowcasingFleets)
        {
            VectorLF3 uPos = vfLancerOrbit.uPos;
            // Each unit starts 12.825 up the y axis plus lancerOffset at the fleet's key, so every
            // key must be a valid index into lancerOffset.
            int enemyDataId = hive.AddEnemyFinal(new EnemyData
            {
                originAstroId = star.astroId,
                originStarGravity = star.gravity,
                originPos = new Vector3(0, vfLancerOrbit.radius, 0) + lancerOffset[fleet.Key],
                protoId = enemyUnitPrefabDesc.prototypeId,
                duration = 150f,
                patternEndTime = 25,
                originRot = Maths.SphericalRotation(Vector3.zero, UnityEngine.Random.value * 360f),
                uPos = uPos,
            }, star.astroId, enemyUnitPrefabDesc.prototypeId, hive.starId);
            hive.UpdateUnitDisplay(enemyDataId);
            removeList.Add(enemyDataId);
            capacity++;
        }
    }

    public void RemoveFleets()
    {
        if (removeList != null)
        {
            hive.RemoveEnemyFinalBatch(removeList.ToArray());
        }
    }
}
