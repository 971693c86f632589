/*
 * A component holding the sphere and editor it tunes, with brightness multipliers; it defines no
 * behaviour.
 */
using UnityEngine;

public class DysonSphereMaterialTuner : MonoBehaviour
{
	public UIDysonEditor editor;

	public DysonSphere ds;

	public float finalMultiplier;

	public float editorMultiplier;

	public float inGameMultiplier;

	public float starmapMultiplier;

	public float superBrightness;
}
