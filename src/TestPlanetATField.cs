/*
 * Holds Inspector fields for ATField shape drawing, forced physics regeneration, energy and
 * recovery values, collider hot ticks, test raycasts and recalculation counters and timings. The
 * class has no methods.
 */
using UnityEngine;

public class TestPlanetATField : MonoBehaviour
{
    public bool drawATFieldShape;
    public bool forceGenerateATFieldPhysics;
    public Material planetATFieldMaterial;
    public Mesh planetATFieldPhysicsMesh;
    /// <summary>
    /// energy and energyMax are long, so they can hold values beyond int range.
    /// </summary>
    public long energy;
    public long energyMax;
    public int recoverCD;
    public int rigidTime;
    public uint[] args;
    public bool setColliderHot;
    public int setHotTicks;
    public int colliderHotTicks;
    public int testRayCount;
    public double testRaycastTimeCost;
    public bool testRayAttackPlayer;
    public int testRayHitCounter;
    public bool testRaysVisibleInScene;
    public bool set1TEnergy;

    /// <summary>
    /// Two counters and two double timings sit together here, but no code in this class updates
    /// them.
    /// </summary>
    public int recalculateCounter;
    public int recalculatePhysCounter;
    public double recalculateTimeCost;
    public double recalculateAverageTimeCost;
}
