/*
 * Hover marker tying a node and layer to renderers and tweeners.
 */
using GALRIDOR;
using UnityEngine;

public class UIDysonNodeHoverGizmo : MonoBehaviour
{
	public MeshRenderer[] mrs;

	public DysonSphereLayer layer;

	public DysonNode node;

	public Tweener[] tweeners;

	public float time;
}
