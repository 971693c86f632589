/*
 * Holds a mesh's per-vertex channels in parallel arrays and one index array per submesh. Both
 * counts read the lengths of vertices and indices, and give zero while either array is null.
 */
using System.Runtime.CompilerServices;

using UnityEngine;

public class MeshData
{
    public Vector3[] vertices;
    public Vector3[] normals;
    public Vector4[] tangents;
    public Color[] colors;
    public Vector2[] uvs;
    public Vector2[] uv2s;
    public Vector2[] uv3s;
    public Vector2[] uv4s;
    public int[][] indices;

    public int vertexCount
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return vertices == null ? 0 : vertices.Length; }
    }

    public int submeshCount
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return indices == null ? 0 : indices.Length; }
    }
}
