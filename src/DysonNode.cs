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

    public DysonSphereLayer layer;
    public DysonCell cell;
    public DysonCell[] cells = new DysonCell[0];
    public DysonCell firstCell;
    public DysonCell secondCell;
    public long energy;
    public long energyMax;
    public long supply;
    public double gravity;
    public bool showHide;

    // The node's place as longitude and latitude (degrees, about its layer's orbit) and as x, y, z.
    public DysonNode.CPos cpos
    {
        get
        {
            DysonNode.CPos c = new DysonNode.CPos();
            c.x = this.pos.x;
            c.y = this.pos.y;
            c.z = this.pos.z;
            if (this.layer != null)
            {
                this.layer.GetNodeLonLat2(this.pos, out c.longitude, out c.latitude);
            }
            return c;
        }
    }

    // What the node info adds after the node's power: nothing, as no node's output is multiplied.
    public string MultipleOutputStr()
    {
        return "";
    }

    public struct CPos
    {
        public float longitude;
        public float latitude;
        public float x;
        public float y;
        public float z;
    }
}
