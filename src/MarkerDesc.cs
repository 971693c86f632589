/*
 * Default height of the marker point, set per prefab.
 */
using UnityEngine;

public class MarkerDesc : MonoBehaviour
{
	public float markerPointDefaultHeight;
}
