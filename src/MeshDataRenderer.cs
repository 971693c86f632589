/*
 * Component holding the source, path, shadow flags, material overrides and cached mesh objects for
 * drawing mesh data; it defines no behavior.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public class MeshDataRenderer : MonoBehaviour
{
    public MeshDataAsset meshAsset;
    public string vertaPath;
    public Mesh generatedMesh;
    public bool castShadows;
    public bool receiveShadows;
    public Material[] overrideMaterials;
    public bool autoRefresh;

    public MeshData meshData;
    public Mesh mesh;
    public MeshDataAsset _asset;
}
