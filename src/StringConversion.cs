/*
 * Parses text into numbers, vectors, rectangles, colors and arrays, and formats colors back to
 * hex. Each To... method follows the TryParse shape: it returns whether parsing worked and sets
 * the out value, falling back to a fixed default on failure. Composite types split the text on
 * commas and parse each piece with the scalar helpers. The array helpers split again and pass each
 * piece, or each group of pieces, to one of those helpers through ConvertFunc. Integer and double
 * parsing use the current culture, while float parsing uses the invariant culture.
 */
using System;
using System.Text;
using UnityEngine;
using System.Runtime.CompilerServices;
using System.Globalization;

public static class StringConversion {
    /// <summary>
    /// Matches the shape of the TryParse-style helpers below, so method groups such as ToInt can be
    /// passed straight to ToArray and ToGroupedArray.
    /// </summary>
    public delegate bool ConvertFunc<T>(string s, out T o);

    /// <summary>
    /// Integer style accepts surrounding whitespace and a leading sign but no thousands separators
    /// or decimals, so "12.0" fails with o set to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToInt(this string s, out int o)
    {
        return int.TryParse(s, out o);
    }

    // The number the string holds; 0 where it holds none.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int ToInt(this string s)
    {
        int o;
        s.ToInt(out o);
        return o;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToLong(this string s, out long o)
    {
        return long.TryParse(s, out o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToShort(this string s, out short o)
    {
        return short.TryParse(s, out o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToByte(this string s, out byte o)
    {
        return byte.TryParse(s, out o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToUInt(this string s, out uint o)
    {
        return uint.TryParse(s, out o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToULong(this string s, out ulong o)
    {
        return ulong.TryParse(s, out o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToUShort(this string s, out ushort o)
    {
        return ushort.TryParse(s, out o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToSByte(this string s, out sbyte o)
    {
        return sbyte.TryParse(s, out o);
    }

    /// <summary>
    /// Parsed with the invariant culture, so the decimal point is always '.' whatever the device's
    /// language. Thousands separators are allowed, but every comma-splitting caller in this class
    /// removes commas before a piece gets here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToFloat(this string s, out float o)
    {
        return float.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out o);
    }

    /// <summary>
    /// Unlike ToFloat, this parses with the current culture and default styles, so the meaning of
    /// '.' and ',' depends on the device culture.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToDouble(this string s, out double o)
    {
        return double.TryParse(s, out o);
    }

    /// <summary>
    /// Accepts exactly six spellings: "1", "true", "True" and their false counterparts. Anything
    /// else, "TRUE" included, returns false with o set to false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToBool(this string s, out bool o)
    {
        if(s == "1" || s == "true" || s == "True") {
            o = true;
            return true;
        } else if(s == "0" || s == "false" || s == "False") {
            o = false;
            return true;
        }
        o = false;
        return false;
    }

    /// <summary>
    /// Compares s with each member name, case-sensitively, and parses the first exact match, so
    /// numeric text such as "2" matches nothing. With no match it returns a boxed int 0, not a
    /// value of type t.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static object ToEnum(this string s, Type t)
    {
        foreach(string ename in Enum.GetNames(t)) {
            if(s == ename) return Enum.Parse(t, ename);
        }
        return 0;
    }

    /// <summary>
    /// Needs exactly four comma-separated floats, with whitespace allowed around each, so "1, 2, 3,
    /// 4" works. On failure the whole vector is reset to zero, which also overwrites components
    /// filled before the failing piece.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToVector4(this string s, out Vector4 o)
    {
        string[] arr = s.Split(',');
        if(arr.Length == 4 && 
            arr[0].ToFloat(out o.x) &&
            arr[1].ToFloat(out o.y) &&
            arr[2].ToFloat(out o.z) &&
            arr[3].ToFloat(out o.w))
            return true;
        o = Vector4.zero;
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToVector3(this string s, out Vector3 o)
    {
        string[] arr = s.Split(',');
        if(arr.Length == 3 && 
            arr[0].ToFloat(out o.x) &&
            arr[1].ToFloat(out o.y) &&
            arr[2].ToFloat(out o.z))
            return true;
        o = Vector3.zero;
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToVector2(this string s, out Vector2 o)
    {
        string[] arr = s.Split(',');
        if(arr.Length == 2 && 
            arr[0].ToFloat(out o.x) &&
            arr[1].ToFloat(out o.y))
            return true;
        o = Vector2.zero;
        return false;
    }

    /// <summary>
    /// The two ints go to min and max in the order written, so "5,2" gives min 5 and max 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToIntRange(this string s, out IntRange o)
    {
        string[] arr = s.Split(',');
        if(arr.Length == 2 && 
            arr[0].ToInt(out o.min) &&
            arr[1].ToInt(out o.max))
            return true;
        o = new IntRange();
        return false;
    }

    /// <summary>
    /// The four numbers are the raw x, y, z, w components, not Euler angles, and are not
    /// normalized. Failure yields the identity rotation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToQuaternion(this string s, out Quaternion o)
    {
        string[] arr = s.Split(',');
        if(arr.Length == 4 && 
            arr[0].ToFloat(out o.x) &&
            arr[1].ToFloat(out o.y) &&
            arr[2].ToFloat(out o.z) &&
            arr[3].ToFloat(out o.w))
            return true;
        o = Quaternion.identity;
        return false;
    }

    /// <summary>
    /// The numbers are xMin, yMin, xMax, yMax, not x, y, width, height, so "1,2,4,6" gives a rect
    /// at (1, 2) sized 3 by 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToRect(this string s, out Rect o)
    {
        string[] arr = s.Split(',');
        float xMin, yMin, xMax, yMax;
        if(arr.Length == 4 && 
            arr[0].ToFloat(out xMin) &&
            arr[1].ToFloat(out yMin) &&
            arr[2].ToFloat(out xMax) &&
            arr[3].ToFloat(out yMax)) {
            o = Rect.MinMaxRect(xMin, yMin, xMax, yMax);
            return true;
        }
        o = new Rect(0, 0, 0, 0);
        return false;
    }

    /// <summary>
    /// Text order is left, top, right, bottom, reordered into RectOffset's constructor order of
    /// left, right, top, bottom. So "1,2,3,4" gives left 1, top 2, right 3, bottom 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToRectOffset(this string s, out RectOffset o)
    {
        string[] arr = s.Split(',');
        if(arr.Length == 4) {
            int l, r, t, b;
            if(arr[0].ToInt(out l) && arr[1].ToInt(out t)
                && arr[2].ToInt(out r) && arr[3].ToInt(out b)) {
                o = new RectOffset(l, r, t, b);
                return true;
            }
        }
        o = new RectOffset();
        return false;
    }

    /// <summary>
    /// Eight hex digits in either case are read as RRGGBBAA, so "ff000080" is red at alpha 128;
    /// otherwise the text must be four comma-separated bytes from 0 to 255. An eight-digit decimal
    /// string like "12345678" is taken as hex, because it passes IsHexString.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToColor32(this string s, out Color32 o)
    {
        if(s.Length == 8 && IsHexString(s)) {
            o = HexToColor32(s.ToUpperInvariant());
            return true;
        }

        string[] arr = s.Split(',');
        if(arr.Length == 4 && 
            arr[0].ToByte(out o.r) &&
            arr[1].ToByte(out o.g) &&
            arr[2].ToByte(out o.b) &&
            arr[3].ToByte(out o.a))
            return true;
        o = new Color32(0, 0, 0, 0);
        return false;
    }

    /// <summary>
    /// Uri.IsHexDigit accepts 0-9, a-f and A-F. An empty string counts as hex, but the length check
    /// in ToColor32 never lets one through.
    /// </summary>
    private static bool IsHexString(string s)
    {
        foreach(char ch in s) {
            if(!Uri.IsHexDigit(ch)) return false;
        }
        return true;
    }

    /// <summary>
    /// Goes through Color32, so each channel becomes its byte divided by 255. "1,0,0,1" therefore
    /// gives r and a of 1/255, not full red.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToColor(this string s, out Color o)
    {
        Color32 c32;
        if(s.ToColor32(out c32)) {
            o = c32;
            return true;
        }
        o = new Color(0f, 0f, 0f, 0f);
        return false;
    }


    /// <summary>
    /// The Color is converted to Color32 first, so each channel is clamped to 0..1 and stored as a
    /// byte before being written as hex.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ColorToString(Color c)
    {
        return Color32ToString(c);
    }

    /// <summary>
    /// Each byte becomes two uppercase hex digits, high nibble then low: r 200 gives 200 &gt;&gt; 4
    /// = 12 ('C') and 200 &amp; 15 = 8, so "C8". The output is RRGGBBAA, the form HexToColor32
    /// reads.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Color32ToString(Color32 c32)
    {
        StringBuilder sb = new StringBuilder();
        const string hexadecimal = "0123456789ABCDEF";
        sb.Append(hexadecimal[c32.r >> 4]);
        sb.Append(hexadecimal[c32.r&15]);
        sb.Append(hexadecimal[c32.g >> 4]);
        sb.Append(hexadecimal[c32.g&15]);
        sb.Append(hexadecimal[c32.b >> 4]);
        sb.Append(hexadecimal[c32.b&15]);
        sb.Append(hexadecimal[c32.a >> 4]);
        sb.Append(hexadecimal[c32.a&15]);
        return sb.ToString();
    }

    /// <summary>
    /// Any length other than 8 yields opaque white. Digits are looked up in an uppercase-only
    /// table, which is why ToColor32 uppercases before calling. Each pair is high digit * 16 + low
    /// digit, so "C8" gives 200.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Color32 HexToColor32(string str)
    {
        if(str.Length != 8)
            return new Color32(255, 255, 255, 255);

        const string hexadecimal = "0123456789ABCDEF";
        int val = hexadecimal.IndexOf(str[0]) * 16 + hexadecimal.IndexOf(str[1]);
        int val2 = hexadecimal.IndexOf(str[2]) * 16 + hexadecimal.IndexOf(str[3]);
        int val3 = hexadecimal.IndexOf(str[4]) * 16 + hexadecimal.IndexOf(str[5]);
        int val4 = hexadecimal.IndexOf(str[6]) * 16 + hexadecimal.IndexOf(str[7]);
        return new Color32((byte)val, (byte)val2, (byte)val3, (byte)val4);
    }




    /// <summary>
    /// Same as Color32ToString without the alpha pair, giving RRGGBB.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Color32RGBToString(Color32 c32)
    {
        StringBuilder sb = new StringBuilder();
        const string hexadecimal = "0123456789ABCDEF";
        sb.Append(hexadecimal[c32.r >> 4]);
        sb.Append(hexadecimal[c32.r&15]);
        sb.Append(hexadecimal[c32.g >> 4]);
        sb.Append(hexadecimal[c32.g&15]);
        sb.Append(hexadecimal[c32.b >> 4]);
        sb.Append(hexadecimal[c32.b&15]);
        return sb.ToString();
    }

    /// <summary>
    /// Six-digit counterpart of HexToColor32: any other length yields opaque white, and alpha is
    /// always 255.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Color32 HexToColor32RGB(string str)
    {
        if(str.Length != 6)
            return new Color32(255, 255, 255, 255);

        const string hexadecimal = "0123456789ABCDEF";
        int val = hexadecimal.IndexOf(str[0]) * 16 + hexadecimal.IndexOf(str[1]);
        int val2 = hexadecimal.IndexOf(str[2]) * 16 + hexadecimal.IndexOf(str[3]);
        int val3 = hexadecimal.IndexOf(str[4]) * 16 + hexadecimal.IndexOf(str[5]);
        return new Color32((byte)val, (byte)val2, (byte)val3, 255);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToAnimationCurve(this string s, AnimationCurve o)
    {
        o.postWrapMode = WrapMode.ClampForever;
        o.preWrapMode = WrapMode.ClampForever;
        return false;
    }

    /// <summary>
    /// s is the format for a single argument, so "{0} pts" with 5 gives "5 pts", and literal braces
    /// in s must be doubled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string FormatNormative(this string s, object arg0)
    {
        return string.Format(s, arg0);
    }

    /// <summary>
    /// Every comma-separated piece must parse; the first failure sets o to null and returns false,
    /// so "1,2,x" yields no array at all. An empty string still splits into one empty piece, which
    /// most converters reject, so "" does not give an empty array.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToArray<T>(this string s, out T[] o, ConvertFunc<T> func)
    {
        string[] arr = s.Split(',');
        T[] oa = new T[arr.Length];
        for(int i = 0; i < arr.Length; ++i) {
            T oi;
            if(!func(arr[i], out oi)) {
                o = null;
                return false;
            }
            oa[i] = oi;
        }
        o = oa;
        return true;
    }

    /// <summary>
    /// The piece count must be a multiple of n. Each run of n pieces is joined back with commas and
    /// passed whole to func, which splits it again. So "1,2,3,4,5,6" with n 3 gives "1,2,3" and
    /// "4,5,6" for two Vector3s, while "1,2,3,4" fails.
    /// </summary>
    private static bool ToGroupedArray<T>(string s, out T[] o, ConvertFunc<T> func, int n)
    {
        string[] arr = s.Split(',');
        if(arr.Length % n != 0) {
            o = null;
            return false;
        }
        T[] oa = new T[arr.Length / n];
        for(int i = 0; i < oa.Length; ++i) {
            if(!func(string.Join(",", arr, i * n, n), out oa[i])) {
                o = null;
                return false;
            }
        }
        o = oa;
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToBoolArray(this string s, out bool[] o) { return ToArray(s, out o, ToBool); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToIntArray(this string s, out int[] o) { return ToArray(s, out o, ToInt); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToLongArray(this string s, out long[] o) { return ToArray(s, out o, ToLong); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToShortArray(this string s, out short[] o) { return ToArray(s, out o, ToShort); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToByteArray(this string s, out byte[] o) { return ToArray(s, out o, ToByte); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToUIntArray(this string s, out uint[] o) { return ToArray(s, out o, ToUInt); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToULongArray(this string s, out ulong[] o) { return ToArray(s, out o, ToULong); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToUShortArray(this string s, out ushort[] o) { return ToArray(s, out o, ToUShort); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToSByteArray(this string s, out sbyte[] o) { return ToArray(s, out o, ToSByte); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToFloatArray(this string s, out float[] o) { return ToArray(s, out o, ToFloat); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToDoubleArray(this string s, out double[] o) { return ToArray(s, out o, ToDouble); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToIntRangeArray(this string s, out IntRange[] o) { return ToGroupedArray(s, out o, ToIntRange, 2); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToVector2Array(this string s, out Vector2[] o) { return ToGroupedArray(s, out o, ToVector2, 2); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToVector3Array(this string s, out Vector3[] o) { return ToGroupedArray(s, out o, ToVector3, 3); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToVector4Array(this string s, out Vector4[] o) { return ToGroupedArray(s, out o, ToVector4, 4); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToQuaternionArray(this string s, out Quaternion[] o) { return ToGroupedArray(s, out o, ToQuaternion, 4); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToRectArray(this string s, out Rect[] o) { return ToGroupedArray(s, out o, ToRect, 4); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToRectOffsetArray(this string s, out RectOffset[] o) { return ToGroupedArray(s, out o, ToRectOffset, 4); }
    /// <summary>
    /// Colors use the ungrouped ToArray, so each element must be a single comma-free piece. That
    /// means only the eight-digit hex form works in a list, not the four-byte form.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToColorArray(this string s, out Color[] o) { return ToArray(s, out o, ToColor); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ToColor32Array(this string s, out Color32[] o) { return ToArray(s, out o, ToColor32); }

    // The number the text holds (0 when it holds none).
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double ToDouble(this string s)
    {
        double o;
        s.ToDouble(out o);
        return o;
    }
}
