/*
 * Holds the data of one painting grid: a radius property over _radius, mesh, renderer and collider
 * references, per-cell colours and cursor cells with two ComputeBuffers, line segments with
 * weights, vertex and index arrays, and working lists for hit, result and frontier triangles. The
 * static grid_path_pre and segmentTable are shared by every grid.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UIDysonPaintingGrid : ManualBehaviour
{
    public float radius
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _radius;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _radius = value;
        }
    }

    public UIDysonEditor editor;
    public MeshFilter meshFilter;
    public MeshRenderer meshRenderer;
    public MeshCollider mcl;
    public Color gridColor;

    public Color32[] cellColors;
    public int[] cursorCells;
    public Material mat;
    public Material glmat;

    public string meshName;

    public static string grid_path_pre;

    public int cellCount;
    public bool isGraticule;

    public Vector3[] vertices;
    public int[] indices;

    public float _radius;

    public Vector3[] linesegs;
    public float[] lineWeights;
    public int lineseg_cnt;
    public int lat_cnt_half;
    /// <summary>
    /// A ComputeBuffer owns GPU memory that Unity frees only through Release or Dispose, so
    /// whatever creates one here must release it when the grid is done with it.
    /// </summary>
    public ComputeBuffer cellColorsBuffer;
    public ComputeBuffer cursorCellsBuffer;

    public const int GRATICULE_GRID_SEGMENT = 60;

    public HashSet<int> _tmp_hash;
    public List<int> lat_idx_offset;
    public List<int> lng_offsets;
    public float klen;
    public float div;
    public List<int> hitTris;
    public List<int> resultTris;
    public List<int> frontierTrisCopy;
    public List<int> frontierTris;

    public int[] vertsA;
    public int[] vertsB;

    public static int[] segmentTable;
}
