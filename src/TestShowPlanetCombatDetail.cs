/*
 * Holds a shown planet id and a local planet id. The Debug alias avoids a clash with
 * System.Diagnostics.Debug.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestShowPlanetCombatDetail : MonoBehaviour
{
    public int showPlanetId;
    public int localPlanetId;
}
