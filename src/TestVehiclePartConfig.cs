/*
 * Unity component for setting up a vehicle part from the Inspector. Seven context-menu commands
 * cover mesh colliders, culling height, mass centre, mass by volume or by surface, and config
 * validation, with scale, w and density values as settings. A hits array and a cursor sit beside
 * CubeRaycast and Raycast, which take a position and a direction. Three float-returning helpers
 * take a Mesh or three triangle vertices.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestVehiclePartConfig : MonoBehaviour
{

    public float scaleMultiplier;

    public float wMultiplier;

    public float density;

    public Vector3[] hits;

    public int cursor;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Add Mesh Collider")]
    public void AddMeshCollider()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Remove Mesh Collider")]
    public void RemoveMeshCollider()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Set Culling Height")]
    public void SetCullingHeight()
    {
    }

    /// <summary>
    /// The menu shows Init Mass Center rather than the method name, so search by the label text to
    /// find this entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Init Mass Center")]
    public void SetMassCenter()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Calculate Mass Center")]
    public void CalculateMassCenter()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Calculate Mass By Volume")]
    public void CalculateMassByVolume()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Calculate Mass By Surface")]
    public void CalculateMassBySurface()
    {
    }

    /// <summary>
    /// Appears in the menu as Validate Config, not under the method name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Validate Config")]
    public void ConfigValidation()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CubeRaycast()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Raycast(Vector3 pos, Vector3 dir)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float CalculateVolumeFromMesh(Mesh mesh)
    {
        return 0f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float SignedVolumeOfTriangle(Vector3 v1, Vector3 v2, Vector3 v3)
    {
        return 0f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float CalculateSurfaceFromMesh(Mesh mesh)
    {
        return 0f;
    }
}
