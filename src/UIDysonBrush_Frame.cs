/*
 * Holds the state of the beam-drawing brush. It keeps two mesh previews and a line preview, with
 * separate materials for the ok, covered and error looks. It also keeps the latest placement
 * verdict, the nearest node, the last position checked, and scratch vector, frame and shell lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDysonBrush_Frame : UIDysonBrush
{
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

	public bool isEuler;

	public GameObject preview0;

	public MeshFilter previewMesh0;

	public MeshRenderer previewRenderer0;

	public GameObject preview1;

	public MeshFilter previewMesh1;

	public MeshRenderer previewRenderer1;

	public GameObject preview2;

	public LineRenderer previewRenderer2;

	public Material previewOkMat;

	public Material previewCoverMat;

	public Material previewErrMat;

	public Material previewLineOkMat;

	public Material previewLineErrMat;

	public int frameProtoId;

	public BuildCondition condition;

	public int prevNodeId;

	public const float kMaxFrameLen = 0.518f;

	public const float kMinNodeDist = 0.0525f;

	public Vector3 lastCalcPos;

	public DysonNode nearestNode;

	public List<Vector3> _tmp_vector_list;

	public List<DysonFrame> _tmp_frame_list;

	public List<DysonShell> _tmp_shell_list;

	/// <summary>
	/// The node prototype id is read from the editor selection. The index is Upgrade.EulerEdge when
	/// isEuler is set, and Upgrade.ArchNode otherwise.
	/// </summary>
	public int nodeProtoId
	{
		get
		{
			if (!isEuler)
			{
				return editor.selection.protoId[Upgrade.ArchNode];
			}
			return editor.selection.protoId[Upgrade.EulerEdge];
		}
	}

	// The node nearest the cursor is the brush's. A left click on a node starts a frame there, or ends the frame begun at the last node and starts the next
	// one: refused when the nodes are further apart than kMaxFrameLen (on the unit sphere) or already joined.
	public override void _OnUpdate()
	{
		DysonSphereLayer viewLayer = this.editor.selection.viewLayer;
		Vector3 castPos;
		this.nearestNode = this.CastLayer(viewLayer, out castPos) ? UIDysonBrush.NearestNode(viewLayer, castPos, UIDysonBrush_Frame.kMinNodeDist) : null;
		if (!Input.GetMouseButtonDown(0) || this.nearestNode == null)
		{
			return;
		}
		DysonSphereLayer layer = this.nearestNode.layer;
		DysonNode prev = this.prevNodeId > 0 && this.prevNodeId < layer.nodeCursor ? layer.nodePool[this.prevNodeId] : null;
		this.condition = UIDysonBrush_Frame.BuildCondition.Ok;
		if (prev != null && prev != this.nearestNode)
		{
			if ((prev.pos.normalized - this.nearestNode.pos.normalized).magnitude > UIDysonBrush_Frame.kMaxFrameLen)
			{
				this.condition = UIDysonBrush_Frame.BuildCondition.TooLong;
			}
			foreach (DysonFrame frame in prev.frames)
			{
				if (frame.nodeA == this.nearestNode || frame.nodeB == this.nearestNode)
				{
					this.condition = UIDysonBrush_Frame.BuildCondition.Exist;
				}
			}
			if (this.condition != UIDysonBrush_Frame.BuildCondition.Ok)
			{
				return;
			}
			layer.NewDysonFrame(this.frameProtoId, prev.id, this.nearestNode.id, this.isEuler);
		}
		this.prevNodeId = this.nearestNode.id;
	}
}
