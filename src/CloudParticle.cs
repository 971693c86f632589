/*
 * A sequential Vector3 plus a float fills 16 bytes, which dataLen records.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential)]
public struct CloudParticle
{
    public Vector3 pos;
    public float intensity;

    public const int dataLen = 16;
}
