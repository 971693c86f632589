/*
 * Holds eight shared meshes in static fields, each read and replaced through a matching static
 * property with no checks. Nothing here builds the meshes, so every slot is null until other code
 * assigns it. Because the storage is static, an assignment is seen by every reader in the process.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class ParticleMesh
{
    /// <summary>
    /// Backing fields; outside this class they are reached only through the properties below.
    /// </summary>
    private static Mesh m_mk_20;

    private static Mesh m_mk_50;

    private static Mesh m_mk_100;

    private static Mesh m_mk_200;

    private static Mesh m_mk_500;

    private static Mesh m_mk_1000;

    private static Mesh m_pt_128;

    private static Mesh m_pt_200;

    /// <summary>
    /// The setter swaps the stored reference without destroying the previous Mesh, so any cleanup
    /// of the old mesh belongs to the caller.
    /// </summary>
    public static Mesh mk_20
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_mk_20; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_mk_20 = value; }
    }

    public static Mesh mk_50
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_mk_50; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_mk_50 = value; }
    }

    public static Mesh mk_100
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_mk_100; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_mk_100 = value; }
    }

    public static Mesh mk_200
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_mk_200; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_mk_200 = value; }
    }

    public static Mesh mk_500
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_mk_500; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_mk_500 = value; }
    }

    public static Mesh mk_1000
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_mk_1000; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_mk_1000 = value; }
    }

    public static Mesh pt_128
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_pt_128; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_pt_128 = value; }
    }

    public static Mesh pt_200
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_pt_200; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_pt_200 = value; }
    }
}
