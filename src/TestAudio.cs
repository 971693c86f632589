/*
 * Exposes an AudioSource, a frame counter and a last position to the Inspector. Its Awake, Start
 * and LateUpdate callbacks run no statements.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Profiling;
using Unity.Jobs;
using Unity.Collections;
using Unity.Mathematics;
using Profiler = UnityEngine.Profiling.Profiler;

public class TestAudio : MonoBehaviour
{
	public AudioSource au;
	public int frame;
	public Vector3 lastSpot;

	public void Awake()
	{
	}

	public void Start()
	{
		
	}

	public void LateUpdate()
	{
	}
}
