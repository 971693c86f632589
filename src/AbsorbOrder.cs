/*
 * An explicit layout places three ints at offsets 0, 4 and 8 and a long at 12, so the record spans
 * 20 bytes, matching dataLen.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public struct AbsorbOrder
{
    public const int dataLen = 20;
    [FieldOffset(0)]
    public int index;
    [FieldOffset(4)]
    public int layer;
    [FieldOffset(8)]
    public int node;
    [FieldOffset(12)]
    public long time;
}
