/*
 * Holds two Light references, a smoke Renderer and a Material.
 */
using UnityEngine;

public class TestSixwayLightmap : MonoBehaviour
{
    public Light sun;
    public Light lightSource;
    public Renderer smokeRenderer;
    public Material mat;
}
