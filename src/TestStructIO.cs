/*
 * Defines STU, a serializable record of an id, a position, rotation and scale, two Int16 fields,
 * two component ids, a tick and a time, with Export and Import hooks for BinaryWriter and
 * BinaryReader, plus a Unity component that holds an array of them.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Serializable lets Unity show and store the elements of arr in the Inspector.
/// </summary>
[Serializable]
public struct STU
{
    public int id;
    public Vector3 pos;
    public Quaternion rot;
    public Vector3 scl;
    public Int16 protoId;
    public Int16 port;
    public int comp0Id;
    public int comp1Id;
    public long tick;
    public double time;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
    }
}

public class TestStructIO : MonoBehaviour
{
	public STU[] arr;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisable()
    {
    }
}
