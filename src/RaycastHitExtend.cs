/*
 * Derives texture-space data from a raycast hit on a MeshCollider. GetBaryNormal recomputes
 * barycentric weights for the hit point from the hit triangle's world-space corners, and both
 * texcoord methods blend the triangle's vertex UVs with those weights. Every method reads the
 * collider's sharedMesh through a MeshCollider cast, so the hit collider must be a MeshCollider.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Raycast hit extend.
/// </summary>
public static class RaycastHitExtend {
	/// <summary>
	/// Each corner's UV is scaled component-wise by the x and y of the collider's local scale
	/// before the weighted sum, so a transform scaled 2 on x doubles the u range.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector2 GetInversableTexcoord(this RaycastHit rch)
    {
        Vector3 bary = rch.GetBaryNormal();
        Vector3 v0, v1, v2;
        Vector2 ov0, ov1, ov2;
        Mesh m = (rch.collider as MeshCollider).sharedMesh;
        Transform t = rch.collider.transform;
        int vi0 = m.triangles[rch.triangleIndex * 3 + 0];
        int vi1 = m.triangles[rch.triangleIndex * 3 + 1];
        int vi2 = m.triangles[rch.triangleIndex * 3 + 2];
        v0 = t.TransformPoint(m.vertices[vi0]);
        v1 = t.TransformPoint(m.vertices[vi1]);
        v2 = t.TransformPoint(m.vertices[vi2]);
        ov0 = m.uv[vi0];
        ov1 = Vector2.Scale(m.uv[vi1], t.localScale);
        ov2 = Vector2.Scale(m.uv[vi2], t.localScale);
        ov0 = Vector2.Scale(ov0, t.localScale);

        return bary.x * ov0 + bary.y * ov1 + bary.z * ov2;
    }

    /// <summary>
    /// Each weight is the area of the sub-triangle opposite a corner, taken from cross products of
    /// the vectors running from the corners to the hit point. The weights are divided by their sum
    /// so the three add to 1. For example, a hit exactly on P0 makes PA zero, so the result is (1,
    /// 0, 0).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetBaryNormal(this RaycastHit rch) {
	    var P0 = rch.collider.transform.TransformPoint((rch.collider as MeshCollider).sharedMesh.vertices[(rch.collider as MeshCollider).sharedMesh.triangles[3 * rch.triangleIndex + 0]]);
	    var P1 = rch.collider.transform.TransformPoint((rch.collider as MeshCollider).sharedMesh.vertices[(rch.collider as MeshCollider).sharedMesh.triangles[3 * rch.triangleIndex + 1]]);
	    var P2 = rch.collider.transform.TransformPoint((rch.collider as MeshCollider).sharedMesh.vertices[(rch.collider as MeshCollider).sharedMesh.triangles[3 * rch.triangleIndex + 2]]);
        var PA = rch.point - P0;
        var PB = rch.point - P1;
        var PC = rch.point - P2;
        var ABBA = Vector3.Cross(PA, PB).magnitude;
        var ACCA = Vector3.Cross(PA, PC).magnitude;
        var BCCB = Vector3.Cross(PB, PC).magnitude;

        return new Vector3(BCCB , ACCA, ABBA) / (BCCB + ACCA + ABBA);
    }

    /// <summary>
    /// Same weighted, scale-multiplied UV as GetInversableTexcoord, added onto the texture
    /// coordinate Unity already reports for the hit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector2 GetInversableTexcoord2(this RaycastHit rch) {
	    Vector3 bary = rch.GetBaryNormal();
        Vector3 v0, v1, v2;
        Vector2 ov0, ov1, ov2;
        var m = (rch.collider as MeshCollider).sharedMesh;
	    var t = rch.collider.transform;
	    int vi0 = m.triangles[rch.triangleIndex * 3 + 0];
	    int vi1 = m.triangles[rch.triangleIndex * 3 + 1];
	    int vi2 = m.triangles[rch.triangleIndex * 3 + 2];
	    v0 = t.TransformPoint(m.vertices[vi0]);
	    v1 = t.TransformPoint(m.vertices[vi1]);
	    v2 = t.TransformPoint(m.vertices[vi2]);
	    ov0 = m.uv[vi0];
	    ov1 = Vector2.Scale(m.uv[vi1], t.localScale);
	    ov2 = Vector2.Scale(m.uv[vi2], t.localScale);
	    ov0 = Vector2.Scale(ov0, t.localScale);

        return rch.textureCoord + (bary.x * ov0 + bary.y * ov1 + bary.z * ov2);
    }
}
