/*
 * Holds two DeepProfilerSample arrays, a getSamples toggle and four cursors. OnEnable, OnDisable
 * and Update run nothing, so the arrays and cursors stay as serialized.
 */
using Google.Protobuf.WellKnownTypes;
using UnityEngine;

public class TestDeepProfiler : MonoBehaviour
{
    public DeepProfilerSample[] samples;
    public DeepProfilerSample[] samples0;
    public bool getSamples;
    public int sampleCursor;
    public int sampleCursor0;
    public int sampleCursor1;
    public int sampleCursor2;

    public void OnEnable()
    {
    }

    public void OnDisable()
    {
    }

    public void Update()
    {
    }
}
