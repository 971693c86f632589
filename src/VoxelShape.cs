/*
 * Static tables indexed by shape for 64 voxel shapes, 62 of them counted as available: vertices,
 * UVs, edges, normals, tangents, attributes and per-shape counts, plus a match table, extend axes
 * and a 36-vertex-per-voxel limit.
 */
using UnityEngine;

public static class VoxelShape
{
    public const int kShapeCnt = 64;
    public const int kAvailableCnt = 62;
    public const int kMaxVertexPerVoxel = 36;
    public static Vector3[][] Vertices;
    public static Vector3[][] UVs;
    public static Vector3[][] PhysicsUVs;
    public static Vector3[][] Edges;
    public static Vector3[][] Normals;
    public static Vector4[][] Tangents;
    public static int[][] Attributes;
    public static int[] VertexCount;
    public static int[] EdgeCount;
    public const float PhysicsUVIndent = 0.001953125f;
    public static ulong[,] MatchTable;
    public static int[] ExtendAxes;
}
