/*
 * Stores a float as a 16-bit half-precision value through Unity's Mathf.FloatToHalf and
 * HalfToFloat, trading precision for size. The ushort casts move the raw half bits without
 * conversion.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Compressions
{
    public struct Half01
    {
        public ushort data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Half01(float v)
        {
            // Any float is accepted, not only 0..1, but half precision keeps about three
            // significant digits, so values return close to but not exactly as given.
            return new Half01() { data = Mathf.FloatToHalf(v) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator float(Half01 c)
        {
            return Mathf.HalfToFloat(c.data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator Half01(ushort d)
        {
            return new Half01() { data = d };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator ushort(Half01 d)
        {
            return d.data;
        }
    }
}
