/*
 * Holds one wreck's creation time, velocity and sixteen Vector3 collision slots as separate fields
 * rather than an array, which keeps the struct a fixed-size blittable value type.
 */
using UnityEngine;

public struct SpaceRuinRenderingData
{
    public uint createTime;
    public Vector3 vel;
    /// <summary>
    /// There are sixteen slots, numbered 0 to 15, and code must reach each one by field name.
    /// </summary>
    public Vector3 collisionInfo0;
    public Vector3 collisionInfo1;
    public Vector3 collisionInfo2;
    public Vector3 collisionInfo3;
    public Vector3 collisionInfo4;
    public Vector3 collisionInfo5;
    public Vector3 collisionInfo6;
    public Vector3 collisionInfo7;
    public Vector3 collisionInfo8;
    public Vector3 collisionInfo9;
    public Vector3 collisionInfo10;
    public Vector3 collisionInfo11;
    public Vector3 collisionInfo12;
    public Vector3 collisionInfo13;
    public Vector3 collisionInfo14;
    public Vector3 collisionInfo15;
    // The colour the wreck is tinted with.
    public Color paletteColor;
}
