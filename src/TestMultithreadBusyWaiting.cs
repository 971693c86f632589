/*
 * Holds a print flag, a main-thread affinity mask, and per-worker masks, weights and
 * probabilities.
 */
using UnityEngine;

public class TestMultithreadBusyWaiting : MonoBehaviour
{
    public bool printProbability;
    public ThreadAffinityMask mainThreadMask;
    /// <summary>
    /// These are three separate arrays, and nothing here keeps their lengths equal.
    /// </summary>
    public ThreadAffinityMask[] workerThreadMasks;
    public int[] workerWeights;
    public float[] probabilitys;
}
