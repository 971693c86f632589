/*
 * Holds one shared light direction in a static field, zero until assigned.
 */
using UnityEngine;

public static class CoverAmbientProbeManager
{
	public static Vector3 lightDirection;
}
