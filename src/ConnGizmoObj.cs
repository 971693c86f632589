/*
 * A sequential layout of Vector3 12, Quaternion 16, float 4 and uint 4 bytes totals 36, matching
 * dataLen.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential)]
public struct ConnGizmoObj
{
    public Vector3 pos;
    public Quaternion rot;
    public float size;
    public uint color;

    public const int dataLen = 36;
}
