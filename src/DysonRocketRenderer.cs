/*
 * A rocket record whose fields add up to dataLen (4+12+16+12+4 = 48 bytes), and a renderer holding
 * the sphere, record array, compute buffers, meshes and materials.
 */
using UnityEngine;

public struct DysonRocketRenderingData
{
    public uint id;
    public Vector3 rPos;
    public Quaternion rRot;
    public Vector3 rVel;
    public float t;
    public const int dataLen = 48;
}

public class DysonRocketRenderer
{
    public DysonSphere dysonSphere;
    public DysonRocketRenderingData[] rocketsArr;
    public ComputeBuffer rocketBuffer;
    public Material[] rocketMats;
    public Mesh rocketMesh;
    public Mesh rocketLowMesh;
    public Material rocketLowMat;
    public int rocketCount;
    public ComputeBuffer argBuffer;
    public uint[] argArr;
    /// <summary>
    /// Static, so this one flag covers every renderer.
    /// </summary>
    public static bool hideRocketBody;
}
