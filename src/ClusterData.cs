/*
 * A cluster's seed key, capacity, count and position, with a length constant of 32.
 */
using UnityEngine;

public struct ClusterData
{
    public long seedKey;
    public float caps;
    public int num;
    public Vector3 pos;
    public const int dataLen = 32;
}
