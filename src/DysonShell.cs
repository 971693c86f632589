/*
 * Holds one shell's data: its sphere and parent layer, the nodes and frames it uses, mesh arrays
 * such as vertices, UVs, keys, indices and adjacency, and polygon geometry with a centre, radius
 * and several axes. It also holds its rendering mesh and material and per-shell scratch buffers.
 */
using UnityEngine;
using System.Collections.Generic;

public class DysonShell
{
    public DysonSphere dysonSphere;
    public DysonSphereLayer parentLayer;
    public int id;
    public int protoId;
    public int layerId;
    public int randSeed;
    public Color32 color;
    public List<DysonNode> nodes;
    public List<DysonFrame> frames;
    public Dictionary<int, int> nodeIndexMap;
    public int vertexCount;
    public Vector3[] verts;
    public Vector2[] uvs;
    public Vector2[] uv2s;
    public int[] vkeys;
    public int[] indices;
    public short[] vAdjs;
    public int[] vertAttr;
    public short[] vertsq;
    public int[] vertsqOffset;
    public int[] nodecps;
    public uint state;
    /// <summary>
    /// These reference constants are shared by all shells, while gridSize, gridScale and
    /// cpPerVertex are instance fields that each shell holds separately.
    /// </summary>
    public const float kRefGridSize = 80f;
    public const int kRefCpPerVertex = 2;
    public float gridSize;
    public int gridScale;
    public int cpPerVertex;
    public List<VectorLF3> polygon;
    public VectorLF3[] polyn;
    public double[] polynu;
    public bool clockwise;
    public double radius;
    public VectorLF3 center;
    public VectorLF3 xaxis;
    public VectorLF3 yaxis;
    public VectorLF3 w0axis;
    public VectorLF3 w1axis;
    public VectorLF3 w2axis;
    public VectorLF3 t0axis;
    public VectorLF3 t1axis;
    public VectorLF3 t2axis;
    public VectorLF3 raydir;
    /// <summary>
    /// cos30 and sin30 are the cosine and sine of 30 degrees, √3/2 and 1/2.
    /// </summary>
    public const double cos30 = 0.8660254037844386;
    public const double sin30 = 0.5;
    public const double cosr = 0.915662593339561;
    public const double sinr = 0.40194777665596015;
    public Mesh mesh;
    public Material material;
    public const int POLY_MAX = 768;
    public float[] nodeProgressArr;
    public Vector4[] polygonArr;
    public Vector4[] polygonNArr;
    /// <summary>
    /// Static, so these three maps are shared by every shell, unlike the _tmp_ buffers below, which
    /// belong to each instance.
    /// </summary>
    public static Dictionary<int, Vector3> s_vmap;
    public static Dictionary<int, Vector3> s_outvmap;
    public static Dictionary<int, int> s_ivmap;
    public VectorLF3[] _tmp_polyn;
    public double[] _tmp_polynu;
    public int[] _tmp_openList;
    public bool[] _tmp_opened;
    public bool[] _tmp_marked;
    public int _tmp_openCount;

    /// <summary>
    /// layer and index just return parentLayer and id, so they always agree with those fields.
    /// </summary>
    public DysonSphereLayer layer => this.parentLayer;
    public int index => this.id;
    public string name;
    public float life;
    public float maxLife;
    public float angularSpeed;

    public void SetProtoCount(int count)
    {
    }
}
