/*
 * A sequential layout of a Vector3, a Quaternion and a float takes 12 + 16 + 4 = 32 bytes,
 * matching dataLen.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential)]
public struct AstroPoseR
{
    public Vector3 rpos;
    public Quaternion rrot;
    public float radius;
    public const int dataLen = 32;
}
