/*
 * Holds blueprint data with no behavior of its own: a text string, a time, a version string, a
 * type, a latitude limit, swarm and layer orbit lists, sail orbit colors, four render masks, and
 * layers, plus per-orbit id, radius, rotation and enable flag.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class DysonBlueprintData
{
    public string dataString;
    public DateTime time;
    public string gameVersion;

    public EDysonBlueprintType type;

    public int latLimit;

    public DysonOrbitBlueprintData[] swarmOrbits;
    public DysonOrbitBlueprintData[] layerOrbits;
    public Vector4[] sailOrbitColorsHSVA;

    public int inEditorRenderMaskS;
    public int inEditorRenderMaskL;
    public int inGameRenderMaskS;
    public int inGameRenderMaskL;

    public DysonSphereLayer[] layers;
    public DysonSphereLayer singleLayer;
}

public class DysonOrbitBlueprintData
{
    public int id;
    public float radius;
    public Quaternion rotation;
    public bool enable;
}
