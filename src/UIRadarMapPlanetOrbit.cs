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

    // The planet this orbit shows.
    [NonSerialized]
    public PlanetData planetData;

    // Shows the planet: named after it, with a material of its own, sized and placed at the radar map's scale.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Set(PlanetData planet)
    {
        planetData = planet;
        name = planet.displayName;
        planetMat = Instantiate<Material>(planetBodyRenderer.sharedMaterial);
        planetBodyRenderer.sharedMaterial = planetMat;
        float r = (float)(planet.realRadius * UIRoot.instance.uiGame.radarMap.scaleRatio);
        planetBodyRenderer.transform.localScale = new Vector3(r, r, r);
        Refresh(null);
    }

    // Puts the planet where it is now around its star, at the radar map's scale (the starmap's view of the
    // planet, given where the starmap shows one, does not move it).
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh(UIStarmapPlanet planetUI)
    {
        transform.localPosition = (Vector3)((planetData.uPosition - planetData.star.uPosition) * UIRoot.instance.uiGame.radarMap.scaleRatio);
    }
}
