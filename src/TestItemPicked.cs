/*
 * Holds five SerializeField flags, each false by default. The Debug alias settles the clash
 * between UnityEngine.Debug and System.Diagnostics.Debug.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestItemPicked : MonoBehaviour
{
    [SerializeField] public bool itemMemoryUnitPicked;
    [SerializeField] public bool siliconNeuronPicked;
    [SerializeField] public bool reassemblerPicked;
    [SerializeField] public bool singularityPicked;
    [SerializeField] public bool virtualParticlePicked;
}
