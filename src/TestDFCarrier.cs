/*
 * Holds carrier-trail test settings: a trail count, two parameters, a seed, a gizmo LineRenderer
 * prefab and a list of spawned gizmo objects. Update, CreatGizmos and CalTrailPositions run no
 * statements.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestDFCarrier : MonoBehaviour
{
    public bool startFromPlanet;
    public int trailCnt;
    public float param0;
    public float param1;
    public bool generateGizmos;
    public LineRenderer gizmoPrefab;
    public int rseed;
    public List<GameObject> trialGizmos;

    public void Update()
    {
    }

    public void CreatGizmos()
    {
    }

    public void CalTrailPositions(ref AstroData planetPose, ref AstroData hivePose)
    {
    }

    /// <summary>
    /// Returns a default-constructed VectorLF3 for every t and control point; none of the ref
    /// arguments is read or written.
    /// </summary>
    public VectorLF3 cubic_bezier(double t, ref VectorLF3 p0, ref VectorLF3 p1, ref VectorLF3 p2, ref VectorLF3 p3)
    {
        return new VectorLF3();
    }

    public Vector3[] _tmp_positions;
}
