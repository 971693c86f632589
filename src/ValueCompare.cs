/*
 * Compares two values and tests the result against an ECompare relation. Each overload turns its
 * pair into a CompareTo order, mixed numeric pairs being widened to double first and strings
 * compared ordinally, and Evaluate maps the sign of that order to the relation. An ECompare value
 * outside 1..6 makes every comparison false.
 */
using System.Runtime.CompilerServices;

public static class ValueCompare
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(bool lhs, bool rhs, ValueCompare.ECompare comp)
    {
        // false orders before true, so Compare(true, false, Greater) is true.
        return Evaluate(lhs.CompareTo(rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(int lhs, int rhs, ValueCompare.ECompare comp)
    {
        return Evaluate(lhs.CompareTo(rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(float lhs, int rhs, ValueCompare.ECompare comp)
    {
        return Evaluate(((double)lhs).CompareTo((double)rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(int lhs, float rhs, ValueCompare.ECompare comp)
    {
        // Widening to double keeps the int exact: Compare(16777217, 16777216f, Greater) is true,
        // where converting the int to float would make the two equal.
        return Evaluate(((double)lhs).CompareTo((double)rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(float lhs, float rhs, ValueCompare.ECompare comp)
    {
        // CompareTo places NaN before every number and equal to itself, so Compare(NaN, NaN,
        // Equal) is true and NaN counts as Less than any number, unlike the == and < operators.
        return Evaluate(lhs.CompareTo(rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(double lhs, float rhs, ValueCompare.ECompare comp)
    {
        return Evaluate(lhs.CompareTo((double)rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(float lhs, double rhs, ValueCompare.ECompare comp)
    {
        return Evaluate(((double)lhs).CompareTo(rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(double lhs, double rhs, ValueCompare.ECompare comp)
    {
        return Evaluate(lhs.CompareTo(rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(int lhs, double rhs, ValueCompare.ECompare comp)
    {
        return Evaluate(((double)lhs).CompareTo(rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(double lhs, int rhs, ValueCompare.ECompare comp)
    {
        return Evaluate(lhs.CompareTo((double)rhs), comp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Compare(string lhs, string rhs, ValueCompare.ECompare comp)
    {
        // Ordinal comparison goes by character codes, so "B" is Less than "a", and a null string
        // sorts before any non-null one.
        return Evaluate(string.CompareOrdinal(lhs, rhs), comp);
    }

    private static bool Evaluate(int order, ValueCompare.ECompare comp)
    {
        // Only the sign of order is used, not its size.
        switch (comp)
        {
            case ECompare.Greater:
                return order > 0;
            case ECompare.GreaterEqual:
                return order >= 0;
            case ECompare.Equal:
                return order == 0;
            case ECompare.NotEqual:
                return order != 0;
            case ECompare.LessEqual:
                return order <= 0;
            case ECompare.Less:
                return order < 0;
            // Any value outside the six cases, including default(ECompare), gives false.
            default:
                return false;
        }
    }

    /// <summary>
    /// Values start at 1, so default(ECompare) is 0 and matches no relation.
    /// </summary>
    public enum ECompare
    {
        Greater = 1,
        GreaterEqual = 2,
        Equal = 3,
        NotEqual = 4,
        LessEqual = 5,
        Less = 6
    }
}
