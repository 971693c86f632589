/*
 * Holds a MeshData, a path string and Mesh and Material references, and has no methods.
 */
using UnityEngine;

public class TestMeshData : MonoBehaviour
{
    public MeshData meshData;
    public string path;
    public Mesh mesh;
    public Material material;
}
