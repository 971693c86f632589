/*
 * Holds a pool of clusters filled up to cCursor, totals for the top-ranked groups, and the GPU
 * buffer and materials used to draw them.
 */
using UnityEngine;

public class ClusterContainer
{
    public int showMode;
    public ClusterData[] clusterPool;
    public int cCursor;
    public int cCapcity;
    public float top10Cap;
    public float top100Cap;
    public float top1000Cap;
    public int top10Num;
    public int top100Num;
    public int top1000Num;
    public ComputeBuffer buffer;
    public Material starMat;
    public Material nebulaEffectMat;
}
