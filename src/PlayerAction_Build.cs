using System.Collections.Generic;
using UnityEngine;

public class PlayerAction_Build
{
	public float yaw;

	// The blueprint mode: copying the selected buildings into a blueprint, or pasting the blueprint read from its file.
	public bool blueprintCopyMode;

	public bool blueprintPasteMode;

	public BlueprintData blueprint;

	public string blueprintPath;

	public void OpenBlueprintCopyMode()
	{
		this.blueprintPasteMode = false;
		this.blueprintCopyMode = true;
	}

	public void OpenBlueprintPasteMode(BlueprintData blueprint, string fullPath)
	{
		this.blueprintCopyMode = false;
		this.blueprintPasteMode = true;
		this.blueprint = blueprint;
		this.blueprintPath = fullPath;
	}

	// Turns the build by the angle (degrees) about its up axis, and the preview with it.
	public void RotateBuild(Transform preview, int angle)
	{
		this.yaw = Mathf.Repeat(this.yaw + (float)angle, 360f);
		if (preview != null)
		{
			preview.Rotate(Vector3.up, (float)angle, Space.Self);
		}
	}

	// The changes the sphere brushes made: the ids of the nodes they added.
	public PlayerAction_Build.DysonBrushManipulation dysonBrushManipulation = new PlayerAction_Build.DysonBrushManipulation();

	// The node brush's verdict on the last node asked for.
	public UIDysonBrush_Node.BuildCondition nodeCondition;

	// A node is built on the editor's layer at the point (the place the longitude, latitude and height give,
	// radius layerRadius + height), brought onto the layer's sphere; refused out of range (no layer, a point
	// that is none) or too close to a node of the layer (kMinNodeDist, on the unit sphere).
	public bool DoAddNodeByInput(bool byInput, Vector3? point, float longitude, float latitude, float layerRadius, float height, int modelOffset, int modelIndex)
	{
		UIDysonEditor editor = UIRoot.instance.uiGame.dysonEditor;
		DysonSphereLayer layer = editor.selection.viewLayer;
		this.nodeCondition = UIDysonBrush_Node.BuildCondition.Ok;
		if (layer == null || point == null || point.Value.sqrMagnitude == 0f)
		{
			this.nodeCondition = UIDysonBrush_Node.BuildCondition.OutOfRange;
		}
		else
		{
			Vector3 dir = point.Value.normalized;
			for (int i = 1; i < layer.nodeCursor; i++)
			{
				DysonNode other = layer.nodePool[i];
				if (other != null && (other.pos.normalized - dir).magnitude < UIDysonBrush_Node.kMinNodeDist)
				{
					this.nodeCondition = UIDysonBrush_Node.BuildCondition.TooClose;
					break;
				}
			}
		}
		if (this.nodeCondition != UIDysonBrush_Node.BuildCondition.Ok)
		{
			editor.controlPanel.brushCursorErrorTip.SetText(("DysonNode" + this.nodeCondition.ToString()).Translate());
			return false;
		}
		int nodeId = layer.NewDysonNode(editor.nodeProtoId, point.Value.normalized * layer.orbitRadius);
		this.dysonBrushManipulation.newChanges.Add(nodeId);
		return true;
	}

	public class DysonBrushManipulation
	{
		public List<int> newChanges = new List<int>();
	}
}
