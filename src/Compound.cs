/*
 * A value bag of four uints, four doubles, a string and a Unity object. Common scalar, vector,
 * color and object types convert into it implicitly and back out explicitly: integers land in
 * uint0 (uint1 takes the high half of 64-bit values), floating and vector values go in the doubles
 * in x, y, z, w order, and the other fields keep their defaults. A value should be read back as
 * the type it was stored as, because no conversion checks which slots were filled. Equality
 * compares all ten fields, and the hash mixes the same ten so equal values hash alike.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public struct Compound
{
    public uint uint0;
    public uint uint1;
    public uint uint2;
    public uint uint3;
    public double double0;
    public double double1;
    public double double2;
    public double double3;
    public string str;
    public UnityEngine.Object obj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Compound(uint _int0, uint _int1, uint _int2, uint _int3, double _double0, double _double1, double _double2, double _double3, string _str, UnityEngine.Object _obj)
    {
        uint0 = _int0;
        uint1 = _int1;
        uint2 = _int2;
        uint3 = _int3;
        double0 = _double0;
        double1 = _double1;
        double2 = _double2;
        double3 = _double3;
        str = _str;
        obj = _obj;
    }

    // The four doubles as a vector (x, y, z, w).
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector4 AsVec4()
    {
        return new Vector4((float)double0, (float)double1, (float)double2, (float)double3);
    }

    public bool isObjNull
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // obj has the static type UnityEngine.Object here, so Unity's overloaded equality
            // applies and a destroyed object also reads as null.
            return obj == null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator ==(Compound lhs, Compound rhs)
    {
        // Doubles compare with ==, so a value holding NaN in any double is not equal even to
        // itself; str compares by content and obj with Unity's object equality.
        return lhs.uint0 == rhs.uint0 && lhs.uint1 == rhs.uint1 && lhs.uint2 == rhs.uint2 && lhs.uint3 == rhs.uint3
            && lhs.double0 == rhs.double0 && lhs.double1 == rhs.double1 && lhs.double2 == rhs.double2 && lhs.double3 == rhs.double3
            && lhs.str == rhs.str && lhs.obj == rhs.obj;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator !=(Compound lhs, Compound rhs)
    {
        return !(lhs == rhs);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
        // Any boxed value of another type, and null, gives false.
        return obj is Compound other && this == other;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
        // unchecked lets the hash × 31 + field chain wrap on overflow instead of throwing. The
        // hash starts from uint0 and folds each later field in: uint0 1 and uint1 2 give 33 after
        // the second step.
        unchecked
        {
            int hash = (int)uint0;
            hash = hash * 31 + (int)uint1;
            hash = hash * 31 + (int)uint2;
            hash = hash * 31 + (int)uint3;
            hash = hash * 31 + double0.GetHashCode();
            hash = hash * 31 + double1.GetHashCode();
            hash = hash * 31 + double2.GetHashCode();
            hash = hash * 31 + double3.GetHashCode();
            // A null string or object contributes 0 rather than calling GetHashCode on it.
            hash = hash * 31 + (str != null ? str.GetHashCode() : 0);
            hash = hash * 31 + (obj != null ? obj.GetHashCode() : 0);
            return hash;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(bool value)
    {
        // true stores 1 and false stores 0 in uint0; the other nine fields stay at their defaults.
        return new Compound { uint0 = value ? 1u : 0u };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(sbyte value)
    {
        // A negative sbyte is sign-extended and reinterpreted: -1 is stored as 4294967295, and the
        // sbyte conversion back keeps the low byte and gives -1 again.
        return new Compound { uint0 = (uint)value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(byte value)
    {
        return new Compound { uint0 = value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(short value)
    {
        return new Compound { uint0 = (uint)value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(ushort value)
    {
        return new Compound { uint0 = value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(int value)
    {
        // Negative ints are kept as their bit pattern: -5 is stored as 4294967291 and the int
        // conversion returns -5.
        return new Compound { uint0 = (uint)value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(uint value)
    {
        return new Compound { uint0 = value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(long value)
    {
        // The low 32 bits go to uint0 and the high 32 bits to uint1; for -1 both become
        // 4294967295, and the long conversion rejoins them as -1.
        return new Compound { uint0 = (uint)value, uint1 = (uint)((ulong)value >> 32) };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(ulong value)
    {
        return new Compound { uint0 = (uint)value, uint1 = (uint)(value >> 32) };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(float value)
    {
        // The float widens to double exactly, so reading it back as float returns the same value.
        return new Compound { double0 = value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(double value)
    {
        return new Compound { double0 = value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(string value)
    {
        return new Compound { str = value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(Vector2 value)
    {
        // Components fill double0, double1 and so on in x, y, z, w order; the vector types share
        // these slots, so a Vector3 stored here reads back as a Vector2 of its x and y.
        return new Compound { double0 = value.x, double1 = value.y };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(Vector3 value)
    {
        return new Compound { double0 = value.x, double1 = value.y, double2 = value.z };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(Vector4 value)
    {
        return new Compound { double0 = value.x, double1 = value.y, double2 = value.z, double3 = value.w };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(Vector2Int value)
    {
        // Coordinates are stored as uint bit patterns, so negative coordinates come back unchanged
        // through the Vector2Int conversion.
        return new Compound { uint0 = (uint)value.x, uint1 = (uint)value.y };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(Vector3Int value)
    {
        return new Compound { uint0 = (uint)value.x, uint1 = (uint)value.y, uint2 = (uint)value.z };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(Color value)
    {
        // r, g, b and a use the same slots as a Vector4's x, y, z and w, so a stored Color reads
        // back as a Vector4 with those components.
        return new Compound { double0 = value.r, double1 = value.g, double2 = value.b, double3 = value.a };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static implicit operator Compound(UnityEngine.Object value)
    {
        return new Compound { obj = value };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator bool(Compound value)
    {
        // Any nonzero uint0 is true, so a stored int 2 reads as true.
        return value.uint0 != 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator sbyte(Compound value)
    {
        return (sbyte)value.uint0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator byte(Compound value)
    {
        // Only the low 8 bits are kept: a stored 300 reads back as 44.
        return (byte)value.uint0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator short(Compound value)
    {
        // Only the low 16 bits are kept: a stored 70000 reads back as 4464.
        return (short)value.uint0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator ushort(Compound value)
    {
        return (ushort)value.uint0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator int(Compound value)
    {
        return (int)value.uint0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator uint(Compound value)
    {
        return value.uint0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator long(Compound value)
    {
        // uint1 supplies the high half, so a value stored as int -1 (uint0 4294967295, uint1 0)
        // reads back as the long 4294967295, not -1.
        return (long)(((ulong)value.uint1 << 32) | value.uint0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator ulong(Compound value)
    {
        return ((ulong)value.uint1 << 32) | value.uint0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator float(Compound value)
    {
        // The double is narrowed, so a value stored as double loses any precision beyond float.
        return (float)value.double0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator double(Compound value)
    {
        return value.double0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator string(Compound value)
    {
        // str is null for any value that was not stored as a string.
        return value.str;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator Vector2(Compound value)
    {
        // Each double is narrowed to float for the vector component.
        return new Vector2((float)value.double0, (float)value.double1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator Vector3(Compound value)
    {
        return new Vector3((float)value.double0, (float)value.double1, (float)value.double2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator Vector4(Compound value)
    {
        return new Vector4((float)value.double0, (float)value.double1, (float)value.double2, (float)value.double3);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator Vector2Int(Compound value)
    {
        // The uint bit patterns turn back into signed ints, so 4294967295 becomes -1.
        return new Vector2Int((int)value.uint0, (int)value.uint1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator Vector3Int(Compound value)
    {
        return new Vector3Int((int)value.uint0, (int)value.uint1, (int)value.uint2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator Color(Compound value)
    {
        return new Color((float)value.double0, (float)value.double1, (float)value.double2, (float)value.double3);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static explicit operator UnityEngine.Object(Compound value)
    {
        return value.obj;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
        // A null str or obj shows as empty text in the interpolated string.
        return $"Compound({uint0}, {uint1}, {uint2}, {uint3}, {double0}, {double1}, {double2}, {double3}, {str}, {obj})";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DebugValue(out uint i0, out uint i1, out uint i2, out uint i3, out double d0, out double d1, out double d2, out double d3, out string s, out UnityEngine.Object o)
    {
        // Copies every field out in declaration order so a debugger can inspect all ten at once.
        i0 = uint0;
        i1 = uint1;
        i2 = uint2;
        i3 = uint3;
        d0 = double0;
        d1 = double1;
        d2 = double2;
        d3 = double3;
        s = str;
        o = obj;
    }
}
