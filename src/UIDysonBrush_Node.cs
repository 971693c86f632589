/*
 * Holds the state of the anchor-point brush. It keeps one mesh preview with white, ok and error
 * materials, the latest placement verdict, the last position checked, two node-overlap flags and
 * scratch frame and shell lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDysonBrush_Node : UIDysonBrush
{
	/// <summary>
	/// Has the same members in the same order as the frame brush's BuildCondition, but it is a
	/// separate type.
	/// </summary>
	public enum BuildCondition
	{
		Ok,
		OutOfRange,
		TooLong,
		Cross,
		TooClose,
		InShell,
		Exist,
		StressExceed
	}

	public GameObject preview;

	public MeshFilter previewMesh;

	public MeshRenderer previewRenderer;

	public Material previewWhiteMat;

	public Material previewOkMat;

	public Material previewErrMat;

	public int nodeProtoId;

	public BuildCondition condition;

	public const float kMaxFrameLen = 0.518f;

	public const float kMinNodeDist = 0.0525f;

	public Vector3 lastCalcPos;

	public bool collideWithOtherNodes;

	public bool overrideWithOtherNodes;

	public List<DysonFrame> _tmp_frame_list;

	public List<DysonShell> _tmp_shell_list;

	// A left click on the layer in view builds a node at the point under the cursor through the player's build
	// action, which refuses a point too near another node (the condition, and the editor's error tip, say so).
	public override void _OnUpdate()
	{
		DysonSphereLayer viewLayer = this.editor.selection.viewLayer;
		if (!this.CastLayer(viewLayer, out this.lastCalcPos) || !Input.GetMouseButtonDown(0))
		{
			return;
		}
		PlayerAction_Build build = this.editor.player.controller.actionBuild;
		build.DoAddNodeByInput(false, this.lastCalcPos, UIDEToolboxBrush_Node.Lon(this.lastCalcPos), UIDEToolboxBrush_Node.Lat(this.lastCalcPos), viewLayer.orbitRadius, 0f, this.toolbox.tmp_modelOffset, this.toolbox.tmp_modelIndex);
		this.condition = build.nodeCondition;
	}
}
