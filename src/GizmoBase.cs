/*
 * The common base of the scene gizmos. A pooled gizmo is alive while it is handed out: its
 * OnDisable gives it back to the pool only then, and its OnDestroy takes it out of the pool.
 * materialDirity asks the next Update to push the material values again; Reset puts a gizmo back
 * to its blank state.
 */
using System;
using UnityEngine;

public abstract class GizmoBase : MonoBehaviour
{
	public bool alive;

	public bool materialDirity;

	public abstract void Reset();
}
