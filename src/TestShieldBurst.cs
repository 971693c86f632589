/*
 * Holds the configured prepare, burst and wait times, a shield radius and a start flag.
 * curPrepareTime, curBurstTime and curWaitTime are the current counterparts of those times.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestShieldBurst : MonoBehaviour
{
    public Material material;
    public float prepareTime;
    public float burstTime;
    public float waitTime;
    public float shieldRadius;
    public bool start;

    /// <summary>
    /// The current times sit next to the configured ones, and nothing here caps them at those
    /// values.
    /// </summary>
    public float curPrepareTime;
    public float curBurstTime;
    public float curWaitTime;
}
