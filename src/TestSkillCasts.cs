/*
 * Holds procedure meshes, a skill type that defaults to Railgun, test, hit and trail materials,
 * and per-damage-type scale overrides.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestSkillCasts : MonoBehaviour
{
    public List<Mesh> configProcedureMeshes;

    public ETestSkillType skillType = ETestSkillType.Railgun;

    public Material[] testMaterials;
    public Material[] testHitMaterials;
    public Material testTrailMaterials;

    /// <summary>
    /// The override flag starts false, and each of the four scale overrides starts at 1f.
    /// </summary>
    public bool OverrideDamageScale;
    public float kineticDamageScaleOverride = 1f;
    public float energyDamageScaleOverride = 1f;
    public float blastDamageScaleOverride = 1f;
    public float magneticDamageScaleOverride = 1f;

    /// <summary>
    /// This array is static, so every instance shares one copy, and Unity does not serialize it.
    /// </summary>
    public static Material[] cannonadeHitMats;
}
