using System.Collections.Generic;
using UnityEngine;

public class DysonNode
{
    public int id;
    public int protoId;
    public int layerId;
    public bool use;
    public bool reserved;
    public Vector3 pos;
    public int sp;
    public int spMax;
    public int spOrdered;
    public int cpOrdered;
    public int modelIdx;
    public int rid;
    public int frameTurn;
    public int shellTurn;
    public List<DysonFrame> frames;
    public List<DysonShell> shells;
    public Color32 color;
    public const int kSpPerNode = 30;
    public int _spReq;
    public int _cpReq;
}
