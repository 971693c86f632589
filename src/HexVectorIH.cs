/*
 * An integer hex cell plus a separate vertical layer h, for stacked hexagonal grids. The x, y, z
 * part follows the same cube-coordinate rules and snapping as HexVectorI, and every arithmetic
 * operator carries h alongside. top and bottom step one layer up or down. hexMagnitude counts
 * planar steps plus layer steps, cartesian places h on the Vector3 z axis, and Rotate turns only
 * the planar part.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public struct HexVectorIH
{
    public int x, y, z, h;

    public int hash
    {
        // A weighted sum over all four fields that wraps on overflow; equal vectors always give
        // equal hashes.
        get { return 47025 * x + 146362 * y + 171487 * z + h * 291037; }
        // Assigning any value discards it and writes a fixed four-value marker, which valid tests
        // for.
        set { x = 1596698689; y = 692821260; z = 543204343; h = 788374657; }
    }
    public bool valid
    {
        get
        {
            return x == 1596698689 && y == 692821260 && z == 543204343 && h == 788374657;
        }
    }

    // Properties
    public static HexVectorIH zero { get { return new HexVectorIH(0, 0, 0, 0); } }
    public static HexVectorIH top { get { return new HexVectorIH(0, 0, 0, 1); } }
    public static HexVectorIH bottom { get { return new HexVectorIH(0, 0, 0, -1); } }

    public static HexVectorIH leftup { get { return new HexVectorIH(-1, 1, 0, 0); } }
    public static HexVectorIH rightup { get { return new HexVectorIH(0, 1, -1, 0); } }
    public static HexVectorIH left { get { return new HexVectorIH(-1, 0, 1, 0); } }
    public static HexVectorIH right { get { return new HexVectorIH(1, 0, -1, 0); } }
    public static HexVectorIH leftdn { get { return new HexVectorIH(0, -1, 1, 0); } }
    public static HexVectorIH rightdn { get { return new HexVectorIH(1, -1, 0, 0); } }

    // Property overloads
    public HexVectorI xyz { get { return new HexVectorI(x, y, z); } set { x = value.x; y = value.y; z = value.z; } }
    public IntVector2 xy { get { return new IntVector2(x, y); } set { x = value.x; y = value.y; } }
    public IntVector2 yx { get { return new IntVector2(y, x); } set { y = value.x; x = value.y; } }
    public IntVector2 zx { get { return new IntVector2(z, x); } set { z = value.x; x = value.y; } }
    public IntVector2 xz { get { return new IntVector2(x, z); } set { x = value.x; z = value.y; } }
    public IntVector2 yz { get { return new IntVector2(y, z); } set { y = value.x; z = value.y; } }
    public IntVector2 zy { get { return new IntVector2(z, y); } set { z = value.x; y = value.y; } }

    // Constructors
    public HexVectorIH(HexVectorIH vec) { x = vec.x; y = vec.y; z = vec.z; h = vec.h; }
    public HexVectorIH(HexVectorI vec, int h_) { x = vec.x; y = vec.y; z = vec.z; h = h_; }
    public HexVectorIH(IntVector4 vec) { x = vec.x; y = vec.y; z = vec.z; h = vec.h; }
    public HexVectorIH(int x_, int y_, int z_, int h_) { x = x_; y = y_; z = z_; h = h_; }
    /// <summary>
    /// Same cube rounding as HexVectorI's constructor for the planar part; h is stored as given.
    /// </summary>
    public HexVectorIH(HexVectorF vec, int h_)
    {
        // FastRound rounds half away from zero, so -2.5 becomes -3 and 2.5 becomes 3.
        x = FastRound(vec.x);
        y = FastRound(vec.y);
        z = FastRound(vec.z);
        h = h_;

        float x_diff = Mathf.Abs(x - vec.x);
        float y_diff = Mathf.Abs(y - vec.y);
        float z_diff = Mathf.Abs(z - vec.z);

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
    /// Rounds toward negative infinity. The cast truncates toward zero, so -1.5 first becomes -1
    /// and is then corrected to -2, while 1.5 stays 1.
    /// </summary>
    public static int FastFloor(float f) { int i = (int)f; return f < i ? i - 1 : i; }
    /// <summary>
    /// Equal when the planar distance plus |h| of the difference is zero, so h must match exactly.
    /// The planar part has the same truncation caveat as HexVectorI.
    /// </summary>
    public static bool operator ==(HexVectorIH lhs, HexVectorIH rhs) { return (lhs - rhs).hexMagnitude == 0; }
    public static bool operator !=(HexVectorIH lhs, HexVectorIH rhs) { return (lhs - rhs).hexMagnitude != 0; }
    public static HexVectorIH operator *(HexVectorIH lhs, int rhs) { return new HexVectorIH(lhs.x * rhs, lhs.y * rhs, lhs.z * rhs, lhs.h * rhs); }
    /// <summary>
    /// Every component, h included, is divided with truncation toward zero, and a zero divisor
    /// throws.
    /// </summary>
    public static HexVectorIH operator /(HexVectorIH lhs, int rhs) { return new HexVectorIH(lhs.x / rhs, lhs.y / rhs, lhs.z / rhs, lhs.h / rhs); }
    public static HexVectorIH operator -(HexVectorIH vec) { return new HexVectorIH(-vec.x, -vec.y, -vec.z, -vec.h); }
    public static HexVectorIH operator -(HexVectorIH lhs, HexVectorIH rhs) { return new HexVectorIH(lhs.x - rhs.x, lhs.y - rhs.y, lhs.z - rhs.z, lhs.h - rhs.h); }
    public static HexVectorIH operator +(HexVectorIH lhs, HexVectorIH rhs) { return new HexVectorIH(lhs.x + rhs.x, lhs.y + rhs.y, lhs.z + rhs.z, lhs.h + rhs.h); }

    /// <summary>
    /// For (1, -1, 0, 2) this is (1 + 1 + 0) / 2 + 2 = 3, since each layer change counts as one
    /// step.
    /// </summary>
    public int hexMagnitude { get { return (Mathf.Abs(x) + Mathf.Abs(y) + Mathf.Abs(z)) / 2 + Mathf.Abs(h); } }
    public int HexDistance(HexVectorIH vec) { return (this - vec).hexMagnitude; }

    public Vector3 cartesian
    {
        // h is passed straight through as the Vector3 z, unscaled.
        get { return new Vector3(x + z * 0.5f, z * 0.86602540378f, h); }
        set
        {
            // The Vector3 z is rounded to the layer. x and y are mapped back with the getter's
            // inverse constants, rounding x and z separately before deriving y.
            h = FastRound(value.z);
            x = FastRound(value.x - value.y * 0.57735026919f);
            z = FastRound(value.y * 1.15470053814f);
            y = -x - z;
        }
    }

    public HexVectorIH Rotate(int step)
    {
        HexVectorIH tmpvec = this;
        // Normalises step into 0..5, so -1 becomes 5.
        step = (step % 6 + 6) % 6;
        // h is copied unchanged, so rotation turns the cell only within its layer: (1, 0, -1, 3)
        // becomes (1, -1, 0, 3).
        for (int i = 0; i < step; ++i)
            tmpvec = new HexVectorIH(-tmpvec.z, -tmpvec.x, -tmpvec.y, tmpvec.h);
        return tmpvec;
    }

    // Overrides
    public override bool Equals(object obj)
    {
        // All four fields must match, and the boxed object must be exactly this type.
        if (obj == null || GetType() != obj.GetType()) return false;
        HexVectorIH o = (HexVectorIH)obj;
        return x == o.x && y == o.y && z == o.z && h == o.h;
    }

    public override int GetHashCode()
    {
        return hash;
    }
    public override string ToString() { return $"({x}, {y}, {z}, {h})"; }
}
