/*
 * Draws a curve as a view-aligned LineRenderer line and recycles its GameObjects through the
 * static pool. Create takes the last pooled gizmo or builds a new persistent object, then stores
 * the texture index, point array and count. InitGeometry must run before the refresh calls,
 * because it sets the position count that bounds SetPosition and creates the material that
 * RefreshMaterial writes to. Update applies material changes while materialDirity is set and
 * rewrites the points every frame when autoRefresh is on. A gizmo disabled while alive goes back
 * to the pool, and destruction removes it from the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BombCurveGizmo : GizmoBase
{
	public static List<BombCurveGizmo> pool;

	public LineRenderer lineRenderer;

	public Material lineMaterial;

	public bool autoRefresh;

	public int textureIndex;

	/// <summary>
	/// Default tint. RefreshMaterial multiplies r, g and b by a before sending it, so with a =
	/// 0.286 the shader gets r of about 0.074 (0.2588 × 0.286).
	/// </summary>
	public Color color = new Color(66f / 255f, 0.8784314f, 0.8784314f, 0.286f);

	public float multiplier = 1f;

	public float alphaMultiplier = 1f;

	public float width = 0.15f;

	public bool tiling = true;

	public bool isSpace;

	public VectorLF3[] points;

	public int validPointCount;

	public static BombCurveGizmo Create(int texId, VectorLF3[] points, int validPointCount)
	{
		if (pool == null)
		{
			pool = new List<BombCurveGizmo>();
		}
		// texId counts from 1 but ShaderRef.bombCurveTexs is indexed from 0, so texId 1 selects
		// entry 0.
		int textureIndex = texId - 1;
		BombCurveGizmo bombCurveGizmo;
		if (pool.Count > 0)
		{
			// Reuses the most recently pooled gizmo; removing from the end keeps RemoveAt cheap.
			bombCurveGizmo = pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
			bombCurveGizmo.gameObject.SetActive(value: true);
		}
		else
		{
			GameObject obj = new GameObject();
			// New gizmos survive scene loads, so pooled ones stay reusable across scenes.
			UnityEngine.Object.DontDestroyOnLoad(obj);
			bombCurveGizmo = obj.AddComponent<BombCurveGizmo>();
			bombCurveGizmo.lineRenderer = obj.GetComponent<LineRenderer>();
			if (bombCurveGizmo.lineRenderer == null)
			{
				bombCurveGizmo.lineRenderer = obj.AddComponent<LineRenderer>();
			}
		}
		bombCurveGizmo.textureIndex = textureIndex;
		bombCurveGizmo.points = points;
		bombCurveGizmo.validPointCount = validPointCount;
		return bombCurveGizmo;
	}

	public void Start()
	{
		Reset();
	}

	public void OnEnable()
	{
		// Leaves both the renderer and this component off; the geometry refresh calls turn the
		// renderer back on once points are written.
		lineRenderer = GetComponent<LineRenderer>();
		if (lineRenderer == null)
		{
			lineRenderer = base.gameObject.AddComponent<LineRenderer>();
		}
		lineRenderer.enabled = false;
		base.enabled = false;
	}

	public void OnDisable()
	{
		// Only while alive is set is the gizmo parked in the pool and its object deactivated,
		// ready for Create to pick up again.
		if (alive)
		{
			pool.Add(this);
			base.gameObject.SetActive(value: false);
		}
	}

	public override void Reset()
	{
	}

	public void OnDestroy()
	{
		if (pool != null)
		{
			pool.Remove(this);
		}
	}

	public void Update()
	{
		if (materialDirity)
		{
			RefreshMaterial();
		}
		if (autoRefresh)
		{
			RefreshGeometryLocal();
		}
	}

	public void ManualRefresh()
	{
		RefreshGeometryLocal();
	}

	public void InitGeometry()
	{
		lineRenderer.enabled = false;
		lineRenderer.useWorldSpace = false;
		// SetPosition later writes indices 0 to validPointCount - 1, which must fit both this
		// count and the points array.
		lineRenderer.positionCount = validPointCount;
		if (lineMaterial == null)
		{
			// The material is made once per gizmo and kept across pool reuse, since later calls
			// skip this branch.
			lineMaterial = new Material(ShaderRef._GizmoLine);
			lineRenderer.sharedMaterial = lineMaterial;
		}
	}

	public void RefreshGeometryLocal()
	{
		lineRenderer.alignment = LineAlignment.View;
		lineRenderer.SetWidth(width, width);
		for (int i = 0; i < validPointCount; i++)
		{
			lineRenderer.SetPosition(i, points[i]);
		}
		lineRenderer.enabled = true;
	}

	public void RefreshGeometrySpace()
	{
		lineRenderer.alignment = LineAlignment.View;
		lineRenderer.SetWidth(width, width);
		for (int i = 0; i < validPointCount; i++)
		{
			lineRenderer.SetPosition(i, points[i]);
		}
		lineRenderer.enabled = true;
	}

	public void RefreshMaterial()
	{
		lineMaterial.SetTexture(ShaderRef.BaseMap, ShaderRef.bombCurveTexs[textureIndex]);
		lineMaterial.SetFloat("_Multiplier", multiplier);
		lineMaterial.SetFloat("_AlphaMultiplier", alphaMultiplier);
		Color value = color;
		// Premultiplies the tint by its alpha: (1, 0.5, 0, 0.4) becomes (0.4, 0.2, 0, 0.4).
		value.r *= value.a;
		value.g *= value.a;
		value.b *= value.a;
		lineMaterial.SetColor("_TintColor", value);
		// With tiling on the _NO_TILING shader keyword is cleared; with tiling off it is set.
		if (tiling)
		{
			lineMaterial.DisableKeyword("_NO_TILING");
		}
		else
		{
			lineMaterial.EnableKeyword("_NO_TILING");
		}
		// Cleared last, so Update calls this again only after materialDirity is set anew.
		materialDirity = false;
	}
}
