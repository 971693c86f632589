/*
 * Holds only a PlanetFactory reference, and has no methods.
 */
using UnityEngine;

public class TestRepairBuilding : MonoBehaviour
{
    public PlanetFactory factory;
}
