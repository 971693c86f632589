/*
 * A position, a rotation and a builder index held together in a struct copied by value.
 */
using UnityEngine;

public struct DFDock
{
    public Vector3 pos;
    public Quaternion rot;
    public int builderIndex;

    // The factory the dock serves and its frigates.
    public PlanetFactory factory;

    public DFFrigate[] frigates;
}
