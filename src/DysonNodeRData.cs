/*
 * Per-node record whose fields add up to dataLen: 4+4+12+4+16+16 = 56 bytes.
 */
using UnityEngine;

public struct DysonNodeRData
{
    public int id;
    public int layerId;
    public Vector3 pos;
    public float angularVel;
    public Quaternion layerRot;
    public Vector4 color;
    public const int dataLen = 56;
}
