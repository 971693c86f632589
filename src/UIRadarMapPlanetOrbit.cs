/*
 * Frees the planet material it owns when the radar map orbit object is destroyed, using immediate
 * destruction.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UIRadarMapPlanetOrbit : MonoBehaviour
{
    public Renderer planetBodyRenderer;

    [NonSerialized]
    public Material planetMat;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        if (planetMat != null)
        {
            DestroyImmediate(planetMat);
        }
    }
}
