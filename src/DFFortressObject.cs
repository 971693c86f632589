using UnityEngine;

// The shown object of a hive's fortress (the model the scenes fly): its sphere, the model placed about its astro,
// and the frame variations that carry its weapons.
public class DFFortressObject : MonoBehaviour
{
	public Transform sphereTrans;

	public DFFortressModel model;

	public DFFortressFrameVariation[] frameVariations;
}
