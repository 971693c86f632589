/*
 * Holds a GUISkin for a scanning status display, but OnGUI draws nothing.
 */
using UnityEngine;

public class TestGalaxyScanningStatus : MonoBehaviour
{
    public GUISkin gskin;

    public void OnGUI()
    {
    }
}
