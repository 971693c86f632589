/*
 * Inspector component describing where and how a building may be placed. It holds land and water
 * sample points with water types, multi-level stacking options and alternatives, an addon type,
 * and drag-build and blueprint size overrides.
 */
using UnityEngine;

public class BuildConditionConfig : MonoBehaviour
{
    public Vector3[] landPoints;
    public float landOffset;
    public bool allowBuildInWater;
    public bool needBuildInWaterTech;
    public Vector3[] waterPoints;
    /// <summary>
    /// Kept as a separate array from waterPoints; nothing here ties their lengths together.
    /// </summary>
    public int[] waterTypes;
    public bool multiLevel;
    public bool multiLevelAllowInserter;
    public bool multiLevelAllowRotate;
    /// <summary>
    /// Lengths of this array and multiLevelAlternativeYawTransposes are not matched by this class.
    /// </summary>
    public int[] multiLevelAlternativeIds;
    public bool[] multiLevelAlternativeYawTransposes;
    public EAddonType addonType;
    public Vector3 lapJoint;
    public bool veinMiner;
    public bool oilMiner;
    public bool dragBuild;
    public bool dragBuildByGrid;
    public bool dragBuildByRect;
    public Vector2 dragBuildDistOverride;
    public IntVector2 dragBuildGridDistOverride;
    public Vector2 blueprintBoxSizeOverride;
    public int shiftSnapGridInterval;
}
