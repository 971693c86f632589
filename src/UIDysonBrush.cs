using UnityEngine;

/// <summary>
/// Base for every brush: shared editor, toolbox, sphere and layer.
/// </summary>
public abstract class UIDysonBrush : ManualBehaviour
{
	public UIDysonEditor editor;

	public UIDEToolbox toolbox;

	public DysonSphere dysonSphere;

	public DysonSphereLayer layer;

	public string brushName;

	public string brushMode;

	// The brush opens under the name, in the mode.
	public void _Open(string name, string mode)
	{
		this.brushName = name;
		this.brushMode = mode;
		this._Open();
	}

	// The point of the layer's sphere under the mouse: the ray of the editor's camera through the cursor (the
	// editor's scene is the sphere scaled by UIDysonEditor.kScaleFactor, the star at its origin) meets the sphere
	// of the layer's radius, on its near side. None without a layer, or where the ray passes the sphere by.
	public bool CastLayer(DysonSphereLayer layer, out Vector3 pos)
	{
		pos = Vector3.zero;
		if (layer == null)
		{
			return false;
		}
		Ray ray = this.editor.screenCamera.ScreenPointToRay(Input.mousePosition);
		Vector3 origin = ray.origin / (float)UIDysonEditor.kScaleFactor;
		Vector3 dir = ray.direction.normalized;
		float b = Vector3.Dot(origin, dir);
		float d = b * b - (origin.sqrMagnitude - layer.orbitRadius * layer.orbitRadius);
		if (d < 0f)
		{
			return false;
		}
		float t = -b - Mathf.Sqrt(d);
		if (t < 0f)
		{
			t = -b + Mathf.Sqrt(d);
		}
		if (t < 0f)
		{
			return false;
		}
		pos = origin + dir * t;
		return true;
	}

	// The node of the layer nearest the point, within the distance (both on the unit sphere).
	public static DysonNode NearestNode(DysonSphereLayer layer, Vector3 pos, float maxDist)
	{
		DysonNode nearest = null;
		for (int i = 1; i < layer.nodeCursor; i++)
		{
			DysonNode node = layer.nodePool[i];
			float dist = node != null ? (node.pos.normalized - pos.normalized).magnitude : maxDist;
			if (dist < maxDist)
			{
				maxDist = dist;
				nearest = node;
			}
		}
		return nearest;
	}

	// The frame of the layer whose chord passes nearest the point, within the distance (on the unit sphere).
	public static DysonFrame NearestFrame(DysonSphereLayer layer, Vector3 pos, float maxDist)
	{
		DysonFrame nearest = null;
		Vector3 p = pos.normalized;
		for (int i = 1; i < layer.frameCursor; i++)
		{
			DysonFrame frame = layer.framePool[i];
			if (frame == null)
			{
				continue;
			}
			Vector3 a = frame.nodeA.pos.normalized;
			Vector3 ab = frame.nodeB.pos.normalized - a;
			float k = Mathf.Clamp01(Vector3.Dot(p - a, ab) / Mathf.Max(ab.sqrMagnitude, 1E-06f));
			float dist = (a + ab * k - p).magnitude;
			if (dist < maxDist)
			{
				maxDist = dist;
				nearest = frame;
			}
		}
		return nearest;
	}
}
