/*
 * Holds a run flag, planet SphereColliders, a target, speed and acceleration limits, and position,
 * velocity, rotation and angular-velocity state. It also holds an AstroData array.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestShipPath3 : MonoBehaviour
{
    public bool run;

    public SphereCollider[] planets;
    public Transform target;

    public float maxSpeed;
    public float maxAcc;

    /// <summary>
    /// uPos is a VectorLF3, while both velocities are plain Vector3.
    /// </summary>
    public VectorLF3 uPos;
    public Vector3 uVel;
    public float uSpeed;
    public Quaternion uRot;
    public Vector3 uAngularVel;

    public AstroData[] astroPoses;
}
