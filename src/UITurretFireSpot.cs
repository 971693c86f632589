/*
 * Holds its turret window, a tweener, its RectTransform, and duration and fireBase values.
 */
using GALRIDOR;
using UnityEngine;

public class UITurretFireSpot : ManualBehaviour
{
	public UITurretWindow turretWindow;

	public Tweener tweener;

	public RectTransform rectTrans;

	public float duration;

	public float fireBase;
}
