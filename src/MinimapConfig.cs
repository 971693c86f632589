/*
 * Minimap type, height and size override for an object.
 */
using UnityEngine;

public class MinimapConfig : MonoBehaviour
{
	public int type;

	public float height;

	public Vector3 overrideSize;
}
