/*
 * Packs a Vector3 position into one 64-bit value with 21 bits per axis, x highest, at a resolution
 * of 0.01. The ulong casts only wrap or unwrap the raw bits.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Compressions
{
    public struct Position64
    {
        public ulong data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Position64(Vector3 v)
        {
            // Each axis is shifted by 16384 and scaled by 100, so x = 0 stores 1638400. The mask
            // keeps the low 21 bits (0..2097151), which covers -16384 to 4587.51, so values
            // outside that wrap.
            ulong
                dx = ((ulong)Tool.FastRound((v.x + 0x4000) * 100) + 0x10000000) & 0x1FFFFF,
                dy = ((ulong)Tool.FastRound((v.y + 0x4000) * 100) + 0x10000000) & 0x1FFFFF,
                dz = ((ulong)Tool.FastRound((v.z + 0x4000) * 100) + 0x10000000) & 0x1FFFFF;

            return new Position64() { data = dx << 42 | dy << 21 | dz };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Vector3(Position64 c)
        {
            // Reverses the packing, so x = 1.234 stores 1638523 and comes back as 1.23.
            return new Vector3()
            {
                x = (c.data >> 42 & 0x1FFFFF) / 100f - 0x4000,
                y = (c.data >> 21 & 0x1FFFFF) / 100f - 0x4000,
                z = (c.data & 0x1FFFFF) / 100f - 0x4000
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Position64(ulong d)
        {
            return new Position64() { data = d };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator ulong(Position64 d)
        {
            return d.data;
        }
    }
}
