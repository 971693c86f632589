/*
 * Draws temporary debug lines through Debug.DrawRay: a three-axis cross at a point, or a colored
 * axis gizmo for a pose. The shorter overloads fill in a one-second duration and no depth test,
 * then forward to the full one.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// print debug info.
/// </summary>
public static class DebugUtils {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DebugDrawPoint(Vector3 point, float size, Color color)
    {
        DebugDrawPoint(point, size, color, 1f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DebugDrawPoint(Vector3 point, float size, Color color, float duration)
    {
        DebugDrawPoint(point, size, color, duration, false);
    }
    /// <summary>
    /// Size is halved and each ray starts half a size back along its axis, so each of the three
    /// lines is size long and centred on point.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DebugDrawPoint(Vector3 point, float size, Color color, float duration, bool depthTest)
    {
        size *= 0.5f;
        Debug.DrawRay(point - Vector3.right*size, Vector3.right*size*2, color, duration, depthTest);
        Debug.DrawRay(point - Vector3.up*size, Vector3.up*size*2, color, duration, depthTest);
        Debug.DrawRay(point - Vector3.forward*size, Vector3.forward*size*2, color, duration, depthTest);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DebugDrawPose(Vector3 point, Quaternion rot, float sizex, float sizey, float sizez)
    {
        DebugDrawPose(point, rot, sizex, sizey, sizez, 1f);
    }
    /// <summary>
    /// Draws the pose's local x, y and z axes in red, green and blue, each rotated by rot and
    /// scaled by its own length.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DebugDrawPose(Vector3 point, Quaternion rot, float sizex, float sizey, float sizez, float duration)
    {
        Debug.DrawRay(point, rot * Vector3.right * sizex, Color.red, duration);
        Debug.DrawRay(point, rot * Vector3.up * sizey, Color.green, duration);
        Debug.DrawRay(point, rot * Vector3.forward * sizez, Color.blue, duration);
    }
}
