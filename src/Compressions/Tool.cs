/*
 * Rounds floats to ints with plain casts, which truncate toward zero.
 */
using System.Runtime.CompilerServices;

namespace Compressions
{
    public static class Tool
    {
        // 四舍五入
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int FastRound(float x)
        {
            // Halves round away from zero, so 2.5 gives 3 and -2.5 gives -3.
            return (int)(x + (x >= 0 ? 0.5f : -0.5f));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int FastFloor(float x)
        {
            int a = (int)x;
            // Corrects truncation for negatives: -1.5 casts to -1, which is above x, so -2 is
            // returned.
            return (x < a) ? (a - 1) : a;
        }
    }

}
