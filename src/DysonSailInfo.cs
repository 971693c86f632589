/*
 * Three uints and a Vector3 make 12 + 12 = 24 bytes, matching dataLen.
 */
using UnityEngine;

public struct DysonSailInfo
{
    public uint orbit;
    public uint node;
    public uint kill;
    public Vector3 posr;
    public const int dataLen = 24;
}
