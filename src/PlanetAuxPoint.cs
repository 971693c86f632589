using UnityEngine;

// A point of a planet's surface grid: its place on the planet, and where it stands as the planet turns.
public struct PlanetAuxPoint
{
    public Vector3 pos;

    public Vector3 runtimePos;
}
