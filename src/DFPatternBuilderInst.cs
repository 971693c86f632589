/*
 * The sequential fields (uint, Vector3, Quaternion, two floats, two uints) are all 4-byte aligned,
 * so the struct packs into 48 bytes with no padding.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential)]
public struct DFPatternBuilderInst
{
    public uint protoId;
    public Vector3 pos;
    public Quaternion rot;
    public float size;
    public float length;
    public uint instId;
    public uint segOffset;
}
