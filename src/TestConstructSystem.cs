/*
 * Holds Inspector toggles for construction overlays: entity and prebuild ids, build, repair and
 * auto-reconstruct targets, and construct and drone stats. OnGUI draws none of them.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Profiling;

public class TestConstructSystem : MonoBehaviour
{
    public bool showEntityIds;
    public bool showPrebuildIds;
    public bool showBuildTargets;
    public bool showRepairTargets;
    public bool showAutoReconstructTargets;
    public bool showConstructStats;
    public bool showDroneStats;

    public void OnGUI()
    {
    }
}
