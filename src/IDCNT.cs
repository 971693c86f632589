/*
 * Plain serializable records that pair an id with a count, optionally with an increment and a
 * maximum. They hold no logic, and each constructor only copies its arguments into the matching
 * fields.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

#region idcnt
[Serializable]
public struct IDCNT
{
    public int id;
    public int count;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IDCNT(int _id, int _count)
    {
        id = _id;
        count = _count;
    }
}
[Serializable]
public struct IDCNTINC
{
    public int id;
    public int count;
    public int inc;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IDCNTINC(int _id, int _count, int _inc)
    {
        id = _id;
        count = _count;
        inc = _inc;
    }
}
/// <summary>
/// Constructor argument order is id, count, max, inc, which differs from IDCNTINC's id, count, inc.
/// </summary>
[Serializable]
public struct IDCNTMAX
{
    public int id;
    public int count;
    public int max;
    public int inc;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IDCNTMAX(int _id, int _count, int _max, int _inc)
    {
        id = _id;
        count = _count;
        max = _max;
        inc = _inc;
    }
}
#endregion
