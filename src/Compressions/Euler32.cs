/*
 * Compresses Euler angles given in degrees into fixed-point integers. Euler32 keeps all three axes
 * at 10 bits each, which is 1024 steps per turn or about 0.35° a step. Euler32XY uses the same
 * layout for x and y and leaves the low 10 bits zero, and Euler16Yaw keeps only y in 16 bits.
 * Decoding always yields angles from 0 up to just below 360, and the integer casts copy raw bits.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Compressions

{
    public struct Euler32
    {
        public uint data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Euler32(Vector3 v)
        {
            // Rounded steps are masked to 10 bits, so turns wrap: -90° gives -256, masked to 768,
            // which decodes as 270°, and 360° gives 1024, masked to 0.
            uint
                dx = (uint)Tool.FastRound(v.x / 360f * 1024) & 0x3FFu,
                dy = (uint)Tool.FastRound(v.y / 360f * 1024) & 0x3FFu,
                dz = (uint)Tool.FastRound(v.z / 360f * 1024) & 0x3FFu;
            return new Euler32() { data = dx << 20 | dy << 10 | dz };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Vector3(Euler32 c)
        {
            Vector3 res;
            // Each field is multiplied back by 360/1024, so 256 returns 90°.
            res.x = (c.data >> 20 & 0x3FF) * 360f / 1024f;
            res.y = (c.data >> 10 & 0x3FF) * 360f / 1024f;
            res.z = (c.data & 0x3FF) * 360f / 1024f;
            return res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Euler32(uint d)
        {
            return new Euler32() { data = d };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator uint(Euler32 d)
        {
            return d.data;
        }
    }

    public struct Euler32XY
    {
        public uint data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Euler32XY(Vector3 v)
        {
            uint
                dx = (uint)Tool.FastRound(v.x / 360f * 1024) & 0x3FFu,
                dy = (uint)Tool.FastRound(v.y / 360f * 1024) & 0x3FFu;
            // z is dropped and its bits stay zero, so decoding always returns z = 0.
            return new Euler32XY() { data = dx << 20 | dy << 10 };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Vector3(Euler32XY c)
        {
            Vector3 res;
            res.x = (c.data >> 20 & 0x3FF) * 360f / 1024f;
            res.y = (c.data >> 10 & 0x3FF) * 360f / 1024f;
            res.z = 0;
            return res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Euler32XY(uint d)
        {
            return new Euler32XY() { data = d };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator uint(Euler32XY d)
        {
            return d.data;
        }
    }

    public struct Euler16Yaw
    {
        public ushort data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Euler16Yaw(Vector3 v)
        {
            // 90° times 182.04444 rounds to 16384, while -90° gives -16384, which the mask wraps
            // to 49152 and decodes as 270°. 360° wraps to 0, and x and z are discarded.
            ushort dy = (ushort)(Tool.FastRound(v.y * 182.04444f) & 0xFFFF);
            return new Euler16Yaw() { data = dy };
        }

        /// <summary>
        /// Only yaw comes back; x and z are always 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Vector3(Euler16Yaw c) => new Vector3(0, c.data / 182.04444f, 0);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Euler16Yaw(ushort d)
        {
            return new Euler16Yaw() { data = d };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator ushort(Euler16Yaw d)
        {
            return d.data;
        }
    }
}
