/*
 * Plain data for one frame: ids, the two nodes nodeA and nodeB, sp counters, a model index and
 * count, segment points and colour, with no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class DysonFrame
{
    public int id;
    public int protoId;
    public int layerId;
    public bool reserved;
    public DysonNode nodeA;
    public DysonNode nodeB;
    public bool euler;
    public int spA;
    public int spB;
    public int spMax;
    public int modelIdx;
    public int modelCount;
    public List<Vector3> segPoints;
    public Color32 color;
    public const float kSegLength = 300f;
    public const int kSpPerSeg = 10;

    public bool showHide;
    public bool isNeurons;
}
