/*
 * A serializable struct giving a center, a normal axis, a two-axis count and a two-axis interval
 * for connections.
 */
using System;
using UnityEngine;

[Serializable]
public struct CreationConnDesc
{
    public Vector3 center;
    public EDirection normalAxis;
    public Vector2Int count;
    public Vector2 interval;
}
