/*
 * Destroys the planetMat material together with the orbit object.
 */
using System;
using UnityEngine;

public class UIMinimapPlanetOrbit : MonoBehaviour
{
    public Renderer planetBodyRenderer;
    [NonSerialized] public Material planetMat;

    public void OnDestroy()
    {
        Destroy(planetMat);
    }
}
