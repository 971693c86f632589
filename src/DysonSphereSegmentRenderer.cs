/*
 * Shares prototype meshes and materials through static fields, and keeps per-sphere batches of
 * segments with compute buffers for drawing.
 */
using UnityEngine;

public class DysonSphereSegmentRenderer
{
	public static bool staticLoaded;

	public static int nodeProtoCount;

	public static int frameProtoCount;

	public static int totalProtoCount;

	public static Mesh[] protoMeshes;

	public static Material[] protoMats;

	public const int kMaxProtoNum = 64;

	public static Mesh[] paintingOverlayMeshes;

	public static Material paintingOverlayMat;

	// The points of the builders at work are handed to the alpha property block, replacing what it held.
	public static void SetBuilders(System.Collections.Generic.List<Vector3> builders, GPUIPropertyBlock matpb)
	{
		// Clearing first leaves the block holding exactly the given points, in their order.
		matpb.builders.Clear();
		matpb.builders.AddRange(builders);
	}

	public Material[] instMats;

	public DysonSphere dysonSphere;

	public GameData gameData;

	public StarData starData;

	public DysonSphereSegmentRenderer.Batch[] batches;

	public ComputeBuffer argBuffer;

	public uint[] argArr;

	public Vector4[] layerRotations;

	public int _counter;

	public class Batch
	{
		public DysonSphereSegmentRenderer.Segment[] segs;

		public ComputeBuffer buffer;

		public int cursor;

		public int capacity;

		public bool isBatchBufferDirty;
	}

	public struct Segment
	{
		public uint layer;

		public uint state;

		public Vector3 pos0;

		public Vector3 pos1;

		public float progress0;

		public float progress1;

		public Color32 color;

		/// <summary>
		/// 44 bytes: two uints (8), two Vector3 (24), two floats (8) and a Color32 (4).
		/// </summary>
		public const int dataLen = 44;
	}
}
