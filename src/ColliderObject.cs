/*
 * Pairs a Unity Collider with an integer id and a live flag; it has no behavior.
 */
using UnityEngine;

public class ColliderObject
{
    public int id;

    public bool live;

    public Collider collider;
}
