/*
 * Holds a Camera reference and a render flag, and has no methods.
 */
using UnityEngine;

public class TestRenderCubemap : MonoBehaviour
{
    public Camera cam;
    public bool render;
}
