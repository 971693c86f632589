/*
 * Values set per prefab for an enemy: select circle and rough radii, a collider complexity
 * override, a sand count and bar size overrides.
 */
using UnityEngine;

public class EnemyDesc : MonoBehaviour
{
	public float selectCircleRadius;

	public float roughRadius;

	public int colliderComplexityOverride;

	public int sandCount;

	public float overrideBarWidth;

	public float overrideBarHeight;
}
