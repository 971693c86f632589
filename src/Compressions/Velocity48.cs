/*
 * Packs a velocity into 48 bits, with x and y in the 32-bit data and z plus a mode flag in the
 * 16-bit mdata. The top bit of mdata picks the scale: speeds of 16 and over are stored in whole
 * units, and slower ones in fine fixed point.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Compressions
{
    public struct Velocity48
    {
        public uint data;
        public ushort mdata;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Velocity48(uint _low, ushort _high)
        {
            data = _low;
            mdata = _high;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Velocity48(Vector3 v)
        {
            double magnitude = v.sqrMagnitude;
            // A sqrMagnitude of 256 is a speed of 16, which is where fine mode's range of about
            // -16..16 ends.
            if (magnitude >= 256f)
            {
                // In whole-unit mode x and y are offset by 32768 in 16 bits and z by 16384 in 15
                // bits, and the flag bit stays 0.
                ushort
                    dx = (ushort)(Tool.FastRound(v.x) + 32768),
                    dy = (ushort)(Tool.FastRound(v.y) + 32768),
                    dz = (ushort)((Tool.FastRound(v.z) + 16384) & 0x7FFF);
                return new Velocity48((uint)dx << 16 | dy, dz);
            }
            else
            {
                // Fine mode scales x and y by 2048 and z by 1024 into 15 bits, so (1,0,0) stores x
                // 34816, y 32768 and mdata 0x8000|16384, and decodes back as exactly (1,0,0).
                ushort
                    dx = (ushort)Tool.FastRound(v.x * 2048 + 32768),
                    dy = (ushort)Tool.FastRound(v.y * 2048 + 32768),
                    dz = (ushort)(Tool.FastRound(v.z * 1024 + 16384) & 0x7FFF);
                return new Velocity48((uint)dx << 16 | dy, (ushort)(1 << 15 | dz));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Vector3(Velocity48 c)
        {
            if ((c.mdata >> 15) == 0)
            {
                return new Vector3(
                    (c.data >> 16) - 32768f,
                    (c.data & 0xFFFF) - 32768f,
                    (c.mdata & 0x7FFF) - 16384f
                );
            }
            else
            {
                return new Vector3(
                    (c.data >> 16) / 2048.0f - 16,
                    (c.data & 0xFFFF) / 2048.0f - 16,
                    (c.mdata & 0x7FFF) / 1024.0f - 16
                );
            }
        }
    }
}
