/*
 * Integer cube coordinates for hexagonal grid cells, with the same directions, swizzles, distance,
 * cartesian mapping and rotation as HexVectorF. A HexVectorF is snapped to a cell in one of two
 * ways. The constructor rounds each component and then repairs the one with the largest rounding
 * error so that x + y + z stays zero. The explicit cast only rounds each component. Equals and
 * GetHashCode are both defined over the three components, so equal cells hash alike.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public struct HexVectorI
{
    public int x, y, z;

    public int hash
    {
        // A weighted sum of the components that wraps on overflow in the default unchecked
        // context; equal vectors always give equal results.
        get { return 77397 * x + 89069 * y + 50077 * z; }
        // Assigning any value discards it and writes a fixed marker triple into the components,
        // and valid checks for exactly that triple.
        set { x = 543204343; y = 788374657; z = 1596698689; }
    }

    public bool valid
    {
        get
        {
            return x == 543204343 && y == 788374657 && z == 1596698689;
        }
    }

    // Properties
    public static HexVectorI zero { get { return new HexVectorI(0, 0, 0); } }

    public static HexVectorI leftup { get { return new HexVectorI(-1, 1, 0); } }
    public static HexVectorI rightup { get { return new HexVectorI(0, 1, -1); } }
    public static HexVectorI left { get { return new HexVectorI(-1, 0, 1); } }
    public static HexVectorI right { get { return new HexVectorI(1, 0, -1); } }
    public static HexVectorI leftdn { get { return new HexVectorI(0, -1, 1); } }
    public static HexVectorI rightdn { get { return new HexVectorI(1, -1, 0); } }

    // Property overloads
    public IntVector2 xy { get { return new IntVector2(x, y); } set { x = value.x; y = value.y; } }
    public IntVector2 yx { get { return new IntVector2(y, x); } set { y = value.x; x = value.y; } }
    public IntVector2 zx { get { return new IntVector2(z, x); } set { z = value.x; x = value.y; } }
    public IntVector2 xz { get { return new IntVector2(x, z); } set { x = value.x; z = value.y; } }
    public IntVector2 yz { get { return new IntVector2(y, z); } set { y = value.x; z = value.y; } }
    public IntVector2 zy { get { return new IntVector2(z, y); } set { z = value.x; y = value.y; } }

    // Constructors
    public HexVectorI(HexVectorI vec) { x = vec.x; y = vec.y; z = vec.z; }
    public HexVectorI(IntVector3 vec) { x = vec.x; y = vec.y; z = vec.z; }
    public HexVectorI(int x_, int y_, int z_) { x = x_; y = y_; z = z_; }
    /// <summary>
    /// Cube rounding. Each component is rounded, then the one that moved most is recomputed from
    /// the other two. For (0.4, 0.4, -0.8), rounding gives (0, 0, -1) with errors 0.4, 0.4 and 0.2;
    /// x does not strictly exceed y, so y becomes 1, giving (0, 1, -1).
    /// </summary>
    public HexVectorI(HexVectorF vec)
    {
        // FastRound rounds half away from zero by adding or subtracting 0.5 and truncating: 2.5
        // becomes 3, -2.5 becomes -3, and -0.4 becomes 0.
        x = FastRound(vec.x);
        y = FastRound(vec.y);
        z = FastRound(vec.z);

        float x_diff = Mathf.Abs(x - vec.x);
        float y_diff = Mathf.Abs(y - vec.y);
        float z_diff = Mathf.Abs(z - vec.z);

        // The strict comparisons settle ties: x is repaired only when its error beats both others,
        // and a tie between y and z falls to z.
        if (x_diff > y_diff && x_diff > z_diff)
            x = -y - z;
        else if (y_diff > z_diff)
            y = -x - z;
        else
            z = -x - y;
    }

    // Functions
    public static int FastRound(float f) { return (int)(f >= 0 ? f + 0.5f : f - 0.5f); }
    /// <summary>
    /// Only exact for zero-sum vectors: integer division truncates, so a difference such as (1, 0,
    /// 0) has magnitude 0 and compares equal.
    /// </summary>
    public static bool operator ==(HexVectorI lhs, HexVectorI rhs) { return (lhs - rhs).magnitude == 0; }
    public static bool operator !=(HexVectorI lhs, HexVectorI rhs) { return (lhs - rhs).magnitude != 0; }
    public static bool operator ==(HexVectorI lhs, HexVectorF rhs) { return lhs.x == rhs.x && lhs.y == rhs.y && lhs.z == rhs.z; }
    public static bool operator !=(HexVectorI lhs, HexVectorF rhs) { return lhs.x != rhs.x || lhs.y != rhs.y || lhs.z != rhs.z; }
    public static HexVectorI operator *(HexVectorI lhs, int rhs) { return new HexVectorI(lhs.x * rhs, lhs.y * rhs, lhs.z * rhs); }
    /// <summary>
    /// Each component is divided with truncation toward zero, so the sum can leave zero: (1, 1, -2)
    /// / 2 gives (0, 0, -1). A zero divisor throws DivideByZeroException.
    /// </summary>
    public static HexVectorI operator /(HexVectorI lhs, int rhs) { return new HexVectorI(lhs.x / rhs, lhs.y / rhs, lhs.z / rhs); }
    public static HexVectorI operator -(HexVectorI vec) { return new HexVectorI(-vec.x, -vec.y, -vec.z); }
    public static HexVectorI operator -(HexVectorI lhs, HexVectorI rhs) { return new HexVectorI(lhs.x - rhs.x, lhs.y - rhs.y, lhs.z - rhs.z); }
    public static HexVectorI operator +(HexVectorI lhs, HexVectorI rhs) { return new HexVectorI(lhs.x + rhs.x, lhs.y + rhs.y, lhs.z + rhs.z); }
    /// <summary>
    /// Rounds the Vector3 components as cube coordinates, not as a cartesian position.
    /// </summary>
    public static explicit operator HexVectorI(Vector3 vec3) { return new HexVectorI(FastRound(vec3.x), FastRound(vec3.y), FastRound(vec3.z)); }
    public static implicit operator Vector3(HexVectorI vec3) { return new Vector3(vec3.x, vec3.y, vec3.z); }
    /// <summary>
    /// Unlike the constructor, this rounds each component independently, so (0.4, 0.4, -0.8)
    /// becomes (0, 0, -1), whose sum is not zero.
    /// </summary>
    public static explicit operator HexVectorI(HexVectorF vec3) { return new HexVectorI(FastRound(vec3.x), FastRound(vec3.y), FastRound(vec3.z)); }

    /// <summary>
    /// The integer hex distance. For example, (3, -1, -2) gives 6 / 2 = 3; truncation makes it a
    /// true step count only for zero-sum vectors.
    /// </summary>
    public int magnitude { get { return (Mathf.Abs(x) + Mathf.Abs(y) + Mathf.Abs(z)) / 2; } }
    public static int Distance(HexVectorI lhs, HexVectorI rhs) { return (lhs - rhs).magnitude; }
    public int Distance(HexVectorI vec) { return (this - vec).magnitude; }

    /// <summary>
    /// The setter rounds x and z separately and then derives y, rather than applying the
    /// cube-rounding correction.
    /// </summary>
    public Vector3 cartesian { get { return new Vector3(x + z * 0.5f, z * 0.86602540378f); } set { x = FastRound(value.x - value.y * 0.57735026919f); z = FastRound(value.y * 1.15470053814f); y = -x - z; } }

    public HexVectorI Rotate(int step)
    {
        HexVectorI tmpvec = this;
        // Maps any step count into 0..5 so negative values rotate the other way.
        step = (step % 6 + 6) % 6;
        // Each pass applies the same (-z, -x, -y) turn as HexVectorF, which preserves the zero
        // sum.
        for (int i = 0; i < step; ++i)
            tmpvec = new HexVectorI(-tmpvec.z, -tmpvec.x, -tmpvec.y);
        return tmpvec;
    }

    // Overrides
    public override bool Equals(object obj)
    {
        // A boxed value of any other type, including HexVectorF, compares unequal.
        if (obj == null || GetType() != obj.GetType()) return false;
        HexVectorI o = (HexVectorI)obj;
        return x == o.x && y == o.y && z == o.z;
    }

    public override int GetHashCode()
    {
        return hash;
    }
    public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}
