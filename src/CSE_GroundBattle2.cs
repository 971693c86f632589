/*
 * Holds a still cutscene state on planet index 2 of the named star. _OnInit only resolves the
 * sector, star, planet, factory and hive. _OnLateUpdate refreshes the hive star mask's shader
 * inputs, the player theme and the music each frame. _OnUpdate calls an empty post-profile method.
 * _OnFree resets the camera and sets the galaxy material's fade values.
 */
using CommonAPI;
using UnityEngine;

public class CSE_GroundBattle2 : CutsceneExecutor
{

    public SpaceSector sector;
    public StarData star;
    public PlanetData planet;
    public PlanetFactory factory;
    public EnemyDFHiveSystem hive;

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
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        // Writes 0, 1 and 0, which differ from the 1, 0 and 3 that GalaxyFade's _OnFree writes for
        // the same three properties.
        GSCutsceneManager.starGalaxyMat.SetFloat("_Fade", 0f);
        GSCutsceneManager.starGalaxyMat.SetFloat("_FadeCenter", 1f);
        GSCutsceneManager.starGalaxyMat.SetFloat("_FadeRange", 0f);
    }

    public override void _OnOpen()
    {

    }

    public override void _OnClose()
    {

    }

    public override void _OnUpdate()
    {
        UpdatePostProfile();
    }

    public override void _OnLateUpdate()
    {
        // The same per-frame mask update as GalaxyFade: _Control 1 and the current inverse
        // camera-distance matrix, pushed to the part mesh.
        MeshRenderer partMesh = hive.sector.dysonSpheres[hive.starIndex].rStarMask.partMesh;
        MaterialPropertyBlock materialPropertyBlock = hive.sector.dysonSpheres[hive.starIndex].rStarMask.materialPropertyBlock;
        materialPropertyBlock.SetFloat("_Control", 1f);
        materialPropertyBlock.SetMatrix("_InvCameraDistScale", VFShaders.invCameraDistScale);
        partMesh.SetPropertyBlock(materialPropertyBlock, 0);
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }

    public void UpdatePostProfile()
    {
    }
}
