/*
 * One rocket's state: the layer, node and planet ids it refers to, progress t, and its position,
 * rotation and velocity.
 */
using UnityEngine;

public struct DysonRocket
{
    public int id;
    public int nodeLayerId;
    public int nodeId;
    public int planetId;
    public float t;
    public float uSpeed;
    public VectorLF3 uPos;
    public Quaternion uRot;
    public Vector3 uVel;
    public Vector3 launch;
    public DysonNode node;

    public int protoId;
    public int nodeOrbitId;
}
