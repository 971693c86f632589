/*
 * A static holder for one shared mesh output: vertex, normal, tangent, UV and index arrays,
 * per-material index offsets, and a limit of eight materials.
 */
using UnityEngine;

public static class VoxelComputer
{
    public static VoxelComputer.OutputStruct Output;
	public class OutputStruct
	{
        public Vector3[] vertices;
        public Vector3[] normals;
        public Vector4[] tangents;
        public Vector2[] uv1s;
        public Vector2[] uv2s;
        public int[] indices;
        public int[] indexOffsets;
        public static int[] initial_indices;
        public int vertexCount;
    }
    public const int MAX_MAT = 8;
}
