/*
 * Holds designer-assigned combat resources as Unity assets: planet shield meshes and shaders, Dark
 * Fog space growth and cost values, GPU batching materials, render descriptors and culling compute
 * shaders for unit formations and every projectile kind, and mecha effect prefabs and fleet
 * groups. CombatConfig is reached at runtime through Configs.combat, so one asset instance is
 * shared by every reader. ChartStyleConfig separately wraps a ChartStyle so that it can be saved
 * and edited as an asset of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;
using static ChartStyle;

/// <summary>
/// With ScriptableObject as its base, the style field is saved inside the asset file and edited in
/// the inspector.
/// </summary>
[Serializable]
public class ChartStyleConfig : ScriptableObject
{
    public ChartStyle style;

    /// <summary>
    /// ContextMenu adds a Refresh entry to this asset's inspector context menu, so the method runs
    /// on demand in the editor rather than from game code.
    /// </summary>
    [ContextMenu("Refresh")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshStyleAsset()
    {
    }
}

public class CombatConfig : ScriptableObject
{
    #region Planet Field
    /// <summary>
    /// Header only adds a label above the following fields in the inspector; it changes nothing at
    /// runtime.
    /// </summary>
    [Header("Planet AT Field")]
    public Mesh planetATFieldPhysicsMesh;
    /// <summary>
    /// NonSerialized keeps these two arrays out of the asset, so they are null after load until
    /// runtime code assigns them, and anything stored in them is lost on reload.
    /// </summary>
    [NonSerialized]
    public Vector3[] planetATFieldPhysicsVerts;
    [NonSerialized]
    public int[] planetATFieldPhysicsIndices;

    public ComputeShader planetATFieldGenerateShader;

    public Mesh planetATFieldDisplayMesh;
    public Material planetATFieldDisplayMat;
    #endregion

    #region Dark Fog Space
    /// <summary>
    /// Every field here is shared by all code that reads this asset, and edits made to a
    /// ScriptableObject during play mode in the editor persist into the asset file.
    /// </summary>
    [Header("Dark Fog Space")]
    public AnimationCurve DFSpaceHiveGrowthCurve;

    public float TinderTriggerGrowth;

    public int RelaySpMatter;
    public int RelaySpEnergy;

    public int TinderSpMatter;
    public int TinderSpEnergy;
    #endregion

    #region GPU Batching

    [Header("GPU Batching")]
    public Material[] dfCarrierUIMats;
    public Mesh dfCarrierUIMesh;

    #endregion

    #region Pool Renderers

    /// <summary>
    /// Each formation type pairs an array of render descriptors with a culling compute shader of
    /// its own; space formations also get a single UI descriptor.
    /// </summary>
    [Header("Pool Renderers")]
    public RenderableObjectDesc[] spaceLancerFormationDescs;
    public RenderableObjectDesc[] spaceHumpbackFormationDescs;
    public RenderableObjectDesc[] spaceFortressFormationDescs;
    public RenderableObjectDesc spaceLancerFormationUIDesc;
    public RenderableObjectDesc spaceHumpbackFormationUIDesc;
    public RenderableObjectDesc spaceFortressFormationUIDesc;
    public ComputeShader spaceLancerFormationCulling;
    public ComputeShader spaceHumpbackFormationCulling;
    public ComputeShader spaceFortressFormationCulling;

    public RenderableObjectDesc[] groundRaiderFormationDescs;
    public RenderableObjectDesc[] groundRangerFormationDescs;
    public RenderableObjectDesc[] groundGuardianFormationDescs;
    public ComputeShader groundRaiderFormationCulling;
    public ComputeShader groundRangerFormationCulling;
    public ComputeShader groundGuardianFormationCulling;

    public ComputeShader spaceAntCulling;
    public ComputeShader groundTruckCulling;

    public RenderableObjectDesc localGeneralProjectileDesc;
    public RenderableObjectDesc localLaserContinuousDesc;
    public RenderableObjectDesc localLaserOneShotDesc;
    public RenderableObjectDesc localDisturbingWaveDesc;

    public RenderableObjectDesc generalMissileDesc;
    public RenderableObjectDesc generalProjectileDesc;

    public RenderableObjectDesc spaceLaserOneShotDesc;
    public RenderableObjectDesc spaceLaserSweepDesc;

    public RenderableObjectDesc explosiveUnitBombDesc;
    public RenderableObjectDesc emCapsuleBombDesc;
    public RenderableObjectDesc liquidBombDesc;

    public RenderableObjectDesc raiderLaserDesc;
    public RenderableObjectDesc rangerPlasmaDesc;
    public RenderableObjectDesc guardianPlasmaDesc;
    public RenderableObjectDesc fighterLaserDesc;
    public RenderableObjectDesc fighterPlasmaDesc;
    public RenderableObjectDesc fighterShieldPlasmaDesc;

    public RenderableObjectDesc turretLaserContinuousDesc;
    public RenderableObjectDesc turretGaussGeneralDesc;
    public RenderableObjectDesc turretPlasmaDesc;
    public RenderableObjectDesc turretLocalPlasmaDesc;
    public RenderableObjectDesc turretMissileDesc;
    public RenderableObjectDesc turretMissileTrailDesc;
    public RenderableObjectDesc turretDisturbingWaveDesc;

    public RenderableObjectDesc dfgTowerPlasmaDesc;
    public RenderableObjectDesc dfgTowerLaserDesc;

    public RenderableObjectDesc dfsTowerPlasmaDesc;
    public RenderableObjectDesc dfsTowerLaserOneShotDesc;

    public RenderableObjectDesc lancerPlasmaDesc;
    public RenderableObjectDesc lancerLaserOneShotDesc;
    public RenderableObjectDesc lancerLaserSweepDesc;

    public RenderableObjectDesc humpbackProjectileDesc;

    public RenderableObjectDesc warshipTypeFLaserDesc;
    public RenderableObjectDesc warshipTypeFPlasmaDesc;
    public RenderableObjectDesc warshipTypeAPlasmaDesc;

    public RenderableObjectDesc mechaLocalGaussProjectileDesc;
    public RenderableObjectDesc mechaSpaceGaussProjectileDesc;
    public RenderableObjectDesc mechaLocalLaserDesc;
    public RenderableObjectDesc mechaSpaceLaserDesc;
    public RenderableObjectDesc mechaPlasmaDesc;
    public RenderableObjectDesc mechaMissileDesc;
    public RenderableObjectDesc mechaMissileTrailDesc;
    public RenderableObjectDesc mechaShieldBurstDesc;

    public RenderableObjectDesc[] skillHitDescs;
    #endregion

    #region Mecha
    [Header("Mecha")]
    public ParticleSystem vfxMechaExplosionPrefab;
    public ParticleSystem vfxMechaRespawnPrefab;
    public ParticleSystem vfxMechaPartBurningPrefab;

    public FleetGroupDesc mechaGroundFleetGroupDesc;
    public FleetGroupDesc mechaSpaceFleetGroupDesc;

    /// <summary>
    /// Not saved with the asset, so it is null after load until code assigns a list; readers must
    /// not assume it exists.
    /// </summary>
    [NonSerialized]
    public List<Mesh> procedureMeshes;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuildProcedureMeshes()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DestoryProcedureMeshes()
    {
    }
    #endregion
}
