/*
 * Animates the fade parameters of the galaxy star material over the cutscene, driven by one curve.
 * _OnInit only resolves the sector, star, planet, factory and hive. _OnUpdate turns elapsed time
 * into a blend value and interpolates three shader floats between pairs of the curve's own key
 * values. _OnLateUpdate keeps the hive star's mask shader inputs set each frame, and _OnFree
 * writes fixed end values.
 */
using CommonAPI;
using System;
using System.Linq;
using UnityEngine;

public class CSE_GalaxyFade : CutsceneExecutor
{

    /// <summary>
    /// The curve supplies both the blend shape and six stored key values used as interpolation
    /// endpoints, so it needs at least six keys.
    /// </summary>
    [Header("Others")]
    public AnimationCurve galaxyFadeRadiusCurve;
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
        planet = star.planets[4];
        factory = GameMain.data.factories[planet.factoryIndex];
        hive = sector.dfHives[VFSave.hiveIndex];
        return true;
    }

    public override void _OnFree()
    {
        GSCutsceneManager.cutsceneCameraManager.ResetUniversalPosition();
        // Fixed values 1, 0 and 3 are written whatever point the animation reached.
        GSCutsceneManager.starGalaxyMat.SetFloat("_Fade", 1f);
        GSCutsceneManager.starGalaxyMat.SetFloat("_FadeCenter", 0f);
        GSCutsceneManager.starGalaxyMat.SetFloat("_FadeRange", 3f);
    }

    public override void _OnOpen()
    {

    }

    public override void _OnClose()
    {

    }

    public override void _OnUpdate()
    {
        // Clamped to 1. Dividing by 0.2 feeds the curve inputs 0 to 1 during the first 20% and up
        // to 5 after that; at 10% the input is 0.5.
        double normalizedTime = Math.Min(stateTimer / duration, 1f);
        float scale = galaxyFadeRadiusCurve.Evaluate((float)(normalizedTime / 0.2f));
        // Key pairs (1,0), (3,2) and (5,4) are the endpoints for _Fade, _FadeCenter and
        // _FadeRange: a scale of 0 gives the odd key's value and 1 gives the even key's.
        GSCutsceneManager.starGalaxyMat.SetFloat("_Fade", Mathf.Lerp(galaxyFadeRadiusCurve.keys[1].value, galaxyFadeRadiusCurve.keys[0].value, scale));
        GSCutsceneManager.starGalaxyMat.SetFloat("_FadeCenter", Mathf.Lerp(galaxyFadeRadiusCurve.keys[3].value, galaxyFadeRadiusCurve.keys[2].value, scale));
        GSCutsceneManager.starGalaxyMat.SetFloat("_FadeRange", Mathf.Lerp(galaxyFadeRadiusCurve.keys[5].value, galaxyFadeRadiusCurve.keys[4].value, scale));
    }

    public override void _OnLateUpdate()
    {
        // The hive star's mask block gets _Control 1 and the current inverse camera-distance
        // matrix every frame before being reapplied to the mesh.
        MeshRenderer partMesh = hive.sector.dysonSpheres[hive.starIndex].rStarMask.partMesh;
        MaterialPropertyBlock materialPropertyBlock = hive.sector.dysonSpheres[hive.starIndex].rStarMask.materialPropertyBlock;
        materialPropertyBlock.SetFloat("_Control", 1f);
        materialPropertyBlock.SetMatrix("_InvCameraDistScale", VFShaders.invCameraDistScale);
        partMesh.SetPropertyBlock(materialPropertyBlock, 0);
        SetPlayerTheme(GSCutsceneManager.cutsceneCameraManager.exteriorTransform.position + GSCutsceneManager.cutsceneCameraManager.exteriorTransform.rotation * Vector3.forward * 1000f, Vector4.zero, 4);
        SetPlayAmbientMusic(timer, stateTimer);
    }
}
