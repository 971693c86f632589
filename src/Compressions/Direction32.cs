/*
 * Encodes directions compactly, normalizing the input first so length is never kept. Direction32
 * stores x in 15 bits, y in 16 bits and only the sign of z in the top bit, and rebuilds the size
 * of z from unit length on decode. Direction16 stores two axes in one byte each, with no such
 * rebuild.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Compressions
{
    public struct Direction32
    {
        public uint data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Direction32(Vector3 v)
        {
            v = v.normalized;
            // x maps -1..1 onto 0..32767 and y onto 0..65535. For example, (0,0,-1) stores x
            // 16384, y 32768 and a z bit of 1, and decodes as about (0.00003, 0.00002, -1).
            uint
                dx = (uint)Tool.FastRound((v.x + 1f) * 16383.5f) & 0x7FFFu,
                dy = (uint)Tool.FastRound((v.y + 1f) * 32767.5f) & 0xFFFFu,
                dz = v.z < 0 ? 1u : 0u;
            return new Direction32() { data = dz << 31 | dx << 16 | dy };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Vector3(Direction32 c)
        {
            Vector3 res;
            res.x = (c.data >> 16 & 0x7FFF) / 16383.5f - 1f;
            res.y = (c.data & 0xFFFF) / 32767.5f - 1f;
            res.z = 1.0f - res.x * res.x - res.y * res.y;
            // Clamping to 0..1 before the square root keeps rounding in x and y from producing
            // NaN.
            res.z = res.z > 1 ? 1 : res.z < 0 ? 0 : res.z;
            res.z = Mathf.Sqrt(res.z);
            //若d.data >> 31 == 1,则z为负，否则为正
            res.z *= (c.data >> 31) == 1 ? -1f : 1f;
            return res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Direction32(uint d)
        {
            return new Direction32() { data = d };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator uint(Direction32 d)
        {
            return d.data;
        }
    }

    public struct Direction16
    {
        public ushort data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Direction16(Vector3 v)
        {
            v = v.normalized;
            // Each axis becomes (v/2)·255 + 127 truncated to a byte, so 1 gives 254, 0 gives 127
            // and -1 gives 0. y is normalized in but not stored, so a tilted vector decodes
            // shorter than 1 and with y = 0.
            byte
                dx = (byte)(v.x / 2 * 255 + 127),
                dy = (byte)(v.z / 2 * 255 + 127);
            return new Direction16() { data = (ushort)(dx << 8 | dy) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Vector3(Direction16 c)
        {
            Vector3 res;
            // Decoding divides by 127.5, so 254 returns about 0.992 and 127 about -0.004; the
            // result is not renormalized.
            res.x = ((c.data >> 8) / 127.5f - 1f);
            res.y = 0;
            res.z = (c.data & 0xFF) / 127.5f - 1f;
            return res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Direction16(Vector2 v)
        {
            v = v.normalized;
            byte
                dx = (byte)(v.x / 2 * 255 + 127),
                dy = (byte)(v.y / 2 * 255 + 127);
            return new Direction16() { data = (ushort)(dx << 8 | dy) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Vector2(Direction16 c)
        {
            Vector2 res;
            res.x = ((c.data >> 8) / 127.5f - 1f);
            res.y = (c.data & 0xFF) / 127.5f - 1f;
            return res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Direction16(ushort d)
        {
            return new Direction16() { data = d };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator ushort(Direction16 d)
        {
            return d.data;
        }
    }
}
