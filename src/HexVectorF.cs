/*
 * Floating-point cube coordinates for a hexagonal grid, where a point lies on the plane x + y + z
 * = 0 and the six unit directions are permutations of 1, -1 and 0. Arithmetic operators and
 * implicit conversions let it mix freely with HexVectorI and Unity's Vector3. magnitude and
 * Distance give hex-step distance, cartesian converts to and from a flat 2D layout, and Rotate
 * turns a vector in 60-degree steps. The constructors and operators do not enforce the zero-sum
 * rule; the cartesian setter restores it by deriving y.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public struct HexVectorF
{
    public float x, y, z;

    public static float epsilon = 0.0001f;

    public bool valid
    {
        get
        {
            // True only when all three components are finite, so a division by zero or a NaN input
            // makes it false.
            return !float.IsNaN(x) && !float.IsInfinity(x) && !float.IsNaN(y) && !float.IsInfinity(y) && !float.IsNaN(z) && !float.IsInfinity(z);
        }
    }

    // Properties
    public static HexVectorF zero { get { return new HexVectorF(0, 0, 0); } }

    /// <summary>
    /// Each direction sums to zero and has magnitude 1, so adding one to a position moves it to a
    /// neighbouring cell.
    /// </summary>
    public static HexVectorF leftup { get { return new HexVectorF(-1, 1, 0); } }
    public static HexVectorF rightup { get { return new HexVectorF(0, 1, -1); } }
    public static HexVectorF left { get { return new HexVectorF(-1, 0, 1); } }
    public static HexVectorF right { get { return new HexVectorF(1, 0, -1); } }
    public static HexVectorF leftdn { get { return new HexVectorF(0, -1, 1); } }
    public static HexVectorF rightdn { get { return new HexVectorF(1, -1, 0); } }

    // Property overloads
    public Vector2 xy { get { return new Vector2(x, y); } set { x = value.x; y = value.y; } }
    /// <summary>
    /// These setters write two components and leave the third alone, so writing one can break the
    /// zero-sum rule.
    /// </summary>
    public Vector2 yx { get { return new Vector2(y, x); } set { y = value.x; x = value.y; } }
    public Vector2 zx { get { return new Vector2(z, x); } set { z = value.x; x = value.y; } }
    public Vector2 xz { get { return new Vector2(x, z); } set { x = value.x; z = value.y; } }
    public Vector2 yz { get { return new Vector2(y, z); } set { y = value.x; z = value.y; } }
    public Vector2 zy { get { return new Vector2(z, y); } set { z = value.x; y = value.y; } }

    // Constructors
    public HexVectorF(HexVectorF vec) { x = vec.x; y = vec.y; z = vec.z; }
    public HexVectorF(HexVectorI vec) { x = vec.x; y = vec.y; z = vec.z; }
    public HexVectorF(IntVector3 vec) { x = vec.x; y = vec.y; z = vec.z; }
    public HexVectorF(Vector3 vec) { x = vec.x; y = vec.y; z = vec.z; }
    public HexVectorF(float x_, float y_, float z_) { x = x_; y = y_; z = z_; }
    public HexVectorF(int x_, int y_, int z_) { x = x_; y = y_; z = z_; }

    // Functions
    public static bool operator ==(HexVectorF lhs, HexVectorF rhs)
    {
        // Equal only when the absolute differences sum to zero, which means exact float equality
        // of all three components. No tolerance is applied, and any NaN makes the result false.
        return (lhs - rhs).magnitude == 0;
    }
    public static bool operator !=(HexVectorF lhs, HexVectorF rhs) { return (lhs - rhs).magnitude != 0; }
    /// <summary>
    /// The integer components are converted to float and compared exactly.
    /// </summary>
    public static bool operator ==(HexVectorF lhs, HexVectorI rhs) { return lhs.x == rhs.x && lhs.y == rhs.y && lhs.z == rhs.z; }
    public static bool operator !=(HexVectorF lhs, HexVectorI rhs) { return lhs.x != rhs.x || lhs.y != rhs.y || lhs.z != rhs.z; }
    public static HexVectorF operator *(HexVectorF lhs, float rhs) { return new HexVectorF(lhs.x * rhs, lhs.y * rhs, lhs.z * rhs); }
    /// <summary>
    /// Dividing by zero yields infinities or NaN, which valid then reports.
    /// </summary>
    public static HexVectorF operator /(HexVectorF lhs, float rhs) { return new HexVectorF(lhs.x / rhs, lhs.y / rhs, lhs.z / rhs); }
    public static HexVectorF operator -(HexVectorF vec) { return new HexVectorF(-vec.x, -vec.y, -vec.z); }
    public static HexVectorF operator -(HexVectorF lhs, HexVectorF rhs) { return new HexVectorF(lhs.x - rhs.x, lhs.y - rhs.y, lhs.z - rhs.z); }
    public static HexVectorF operator +(HexVectorF lhs, HexVectorF rhs) { return new HexVectorF(lhs.x + rhs.x, lhs.y + rhs.y, lhs.z + rhs.z); }
    public static HexVectorF operator -(HexVectorF lhs, HexVectorI rhs) { return new HexVectorF(lhs.x - rhs.x, lhs.y - rhs.y, lhs.z - rhs.z); }
    public static HexVectorF operator +(HexVectorF lhs, HexVectorI rhs) { return new HexVectorF(lhs.x + rhs.x, lhs.y + rhs.y, lhs.z + rhs.z); }
    public static HexVectorF operator -(HexVectorI lhs, HexVectorF rhs) { return new HexVectorF(lhs.x - rhs.x, lhs.y - rhs.y, lhs.z - rhs.z); }
    public static HexVectorF operator +(HexVectorI lhs, HexVectorF rhs) { return new HexVectorF(lhs.x + rhs.x, lhs.y + rhs.y, lhs.z + rhs.z); }
    public static implicit operator HexVectorF(HexVectorI vec3) { return new HexVectorF(vec3.x, vec3.y, vec3.z); }
    public static implicit operator HexVectorF(Vector3 vec3) { return new HexVectorF(vec3.x, vec3.y, vec3.z); }
    /// <summary>
    /// Both Vector3 conversions copy the components verbatim, so a Vector3 here holds cube
    /// coordinates and not a screen position; use cartesian for that.
    /// </summary>
    public static implicit operator Vector3(HexVectorF vec3) { return new Vector3(vec3.x, vec3.y, vec3.z); }

    /// <summary>
    /// Half the sum of absolute components, which on the zero-sum plane equals the largest absolute
    /// component. For (2, -1, -1) this is (2 + 1 + 1) * 0.5 = 2.
    /// </summary>
    public float magnitude { get { return (Mathf.Abs(x) + Mathf.Abs(y) + Mathf.Abs(z)) * 0.5f; } }
    public static float Distance(HexVectorF lhs, HexVectorF rhs) { return (lhs - rhs).magnitude; }
    public float Distance(HexVectorF vec) { return (this - vec).magnitude; }

    public Vector3 cartesian
    {
        // Only x and z are read, and y is assumed to equal -x - z. The constants are 1/2 and
        // sqrt(3)/2, so rightdn (1, -1, 0) maps to (1, 0) and left (-1, 0, 1) maps to (-0.5,
        // 0.866).
        get { return new Vector3(x + z * 0.5f, z * 0.86602540378f); }
        set
        {
            // Inverts the getter using 1/sqrt(3) and 2/sqrt(3), ignores the input's z, and then
            // derives y so the stored vector sums to zero.
            x = value.x - value.y * 0.57735026919f;
            z = value.y * 1.15470053814f;
            y = -x - z;
        }
    }

    public HexVectorF Rotate(int step)
    {
        HexVectorF tmpvec = this;
        // Normalises step into 0..5 so that negative counts work: -1 becomes (-1 % 6 + 6) % 6 = 5.
        step = (step % 6 + 6) % 6;
        // Each pass maps (x, y, z) to (-z, -x, -y), a 60-degree turn that keeps the sum unchanged.
        // For example, right (1, 0, -1) becomes rightdn (1, -1, 0) after one step, and six steps
        // return the start.
        for (int i = 0; i < step; ++i)
            tmpvec = new HexVectorF(-tmpvec.z, -tmpvec.x, -tmpvec.y);
        return tmpvec;
    }

    // Overrides
    public override bool Equals(object obj)
    {
        // The types must match exactly, so a boxed HexVectorI never equals a HexVectorF here, even
        // though the == operator accepts that pairing.
        if (obj == null || GetType() != obj.GetType()) return false;
        HexVectorF o = (HexVectorF)obj;
        return x == o.x && y == o.y && z == o.z;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}
