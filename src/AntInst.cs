/*
 * A position and a rotation paired in a struct, so it is copied by value.
 */
using UnityEngine;

public struct AntInst
{
    public Vector3 pos;
    public Quaternion rot;
}
