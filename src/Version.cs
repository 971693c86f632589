/*
 * Stores a four-part version number but compares, hashes and prints only a packed signature of
 * Major, Minor and Release; Build survives only in the dotted full string.
 */
using System;
using System.Runtime.CompilerServices;

[Serializable]
public struct Version
{
    public int Major;
    public int Minor;
    public int Release;
    public int Build;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Version(int major, int minor, int release)
    {
        Major = major;
        Minor = minor;
        Release = release;
        Build = 0;
    }

    // The four parts under the names GlobalEnvironment.VersionCompare reads.
    public int major { [MethodImpl(MethodImplOptions.NoInlining)] get { return Major; } }
    public int minor { [MethodImpl(MethodImplOptions.NoInlining)] get { return Minor; } }
    public int build { [MethodImpl(MethodImplOptions.NoInlining)] get { return Release; } }
    public int superBuild { [MethodImpl(MethodImplOptions.NoInlining)] get { return Build; } }

    /// <summary>
    /// Major is shifted 16 bits, Minor 10 and Release not at all, so 1.2.3 gives 65536 + 2048 + 3 =
    /// 67587. Ordering stays exact only while Release is under 1024 and Minor is under 64.
    /// </summary>
    public int sig
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return (Major << 16) + (Minor << 10) + (Release << 0); }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator==(Version lhs, Version rhs) { return lhs.sig == rhs.sig; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator!=(Version lhs, Version rhs) { return lhs.sig != rhs.sig; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator>(Version lhs, Version rhs) { return lhs.sig > rhs.sig; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator<(Version lhs, Version rhs) { return lhs.sig < rhs.sig; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator>=(Version lhs, Version rhs) { return lhs.sig >= rhs.sig; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator<=(Version lhs, Version rhs) { return lhs.sig <= rhs.sig; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj) { return obj is Version && sig == ((Version)obj).sig; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode() { return sig.GetHashCode(); }

    /// <summary>
    /// Prints the signature, so 1.2.3 shows as 67587.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() { return sig.ToString(); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ToFullString() { return $"{Major}.{Minor}.{Release}.{Build}"; }

    /// <summary>
    /// Changes nothing unless there are exactly four dot-separated parts; int.Parse throws
    /// FormatException on a non-numeric part, and any fields parsed before it stay overwritten.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FromFullString(string s)
    {
        string[] v = s.Split('.');
        if (v.Length == 4)
        {
            Major   = int.Parse(v[0]);
            Minor   = int.Parse(v[1]);
            Release = int.Parse(v[2]);
            Build   = int.Parse(v[3]);
        }
    }
}
