/*
 * Per-model LOD setup: mesh data, distances and Verta paths for each level, collider meshes,
 * instance and batch capacities, a culling height and shadow sub counts. A separate block of
 * starmap drawing settings follows.
 */
using UnityEngine;

public class LODModelDesc : MonoBehaviour
{
	public MeshDataAsset[] lodMeshDatas;

	public float[] lodDistances;

	public string[] lodVertaPaths;

	public Mesh meshCollider;

	public Mesh physCollider;

	public int startInstCapacity;

	public int batchCapacity;

	public float cullingHeight;

	public int castShadowSubCount;

	public int recvShadowSubCount;

	/// <summary>
	/// The Header attribute only labels this group of fields in the inspector.
	/// </summary>
	[Header("Starmap Desc")]
	public Mesh starmapMesh;

	public Material starmapMaterial;

	public string starmapVertaPath;

	public int observeLevel;

	public bool disableCulling;
}
