/*
 * Bullet timer t, maxt, state and endpoints; the four scalars and four Vector3s take 64 of
 * dataLen's 112 bytes.
 */
using UnityEngine;

public struct SailBullet
{
    public int id;
    public float t;
    public float maxt;
    public int state;
    public Vector3 rBegin;
    public Vector3 rEnd;
    public Vector3 lBegin;
    public Vector3 uEndVel;
    public VectorLF3 uBegin;
    public VectorLF3 uEnd;
    public const int dataLen = 112;
}
