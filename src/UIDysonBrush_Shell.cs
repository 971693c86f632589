/*
 * Holds the state of the panel-filling brush. It keeps a mesh preview and an outline line preview
 * with ok, error and over materials and colors, plus hover markers for nodes. It also keeps the
 * current loop of nodes, its ids and polygon data, and the last snapped position.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDysonBrush_Shell : UIDysonBrush
{
	public enum BuildCondition
	{
		Ok,
		NoCycle,
		CycleTooLarge,
		OthersInCycle,
		Exist
	}

	public GameObject preview;

	public MeshFilter previewMeshFilter;

	public MeshRenderer previewRenderer;

	public Mesh previewMesh;

	public Material previewOkMat;

	public Material previewErrMat;

	public Material preview2OkMat;

	public Material preview2ErrMat;

	public Material preview2OverMat;

	public int shellProtoId;

	public GameObject preview2;

	public LineRenderer previewRenderer2;

	public UIDysonNodeHoverGizmo nodeGizmoPrefab;

	/// <summary>
	/// Maps each node to its hover marker instance.
	/// </summary>
	public Dictionary<DysonNode, UIDysonNodeHoverGizmo> nodeGizmos;

	public List<UIDysonNodeHoverGizmo> nodeGizmoPool;

	public const float kMaxFrameLen = 0.518f;

	public Color okColor;

	public Color errColor;

	public Color preColor;

	public Color overColor;

	public List<DysonFrame> _tmp_wall_list;

	public List<DysonNode> _tmp_node_test_list;

	public List<DysonNode> node_list;

	public List<DysonNode> cycle_list;

	public List<int> cycle_ids;

	public List<Vector3> cycle_polygons;

	public List<VectorLF3> cycle_polyn;

	public List<double> cycle_polynu;

	public Vector3 last_snapped_pos;

	public List<DysonNode> del_list;

	// The node under the cursor (as the frame brush's).
	public DysonNode nearestNode;

	public override void _OnOpen()
	{
		this.node_list = new List<DysonNode>();
		this.cycle_list = new List<DysonNode>();
		this.cycle_ids = new List<int>();
	}

	// The node nearest the cursor is the brush's. A left click on a node adds it to the loop; a node not joined by a frame to the last one starts a new loop.
	// When the last node is joined back to the first, or the first is clicked again, the loop closes: a shell is made over it when the condition is Ok
	// (a refused loop stays in cycle_list).
	public override void _OnUpdate()
	{
		DysonSphereLayer viewLayer = this.editor.selection.viewLayer;
		Vector3 castPos;
		this.nearestNode = this.CastLayer(viewLayer, out castPos) ? UIDysonBrush.NearestNode(viewLayer, castPos, UIDysonBrush_Frame.kMinNodeDist) : null;
		if (!Input.GetMouseButtonDown(0) || this.nearestNode == null)
		{
			return;
		}
		if (this.node_list.Count > 0 && !UIDysonBrush_Shell.Joined(this.node_list[this.node_list.Count - 1], this.nearestNode))
		{
			this.node_list.Clear();
		}
		this.node_list.Add(this.nearestNode);
		if (this.node_list.Count > 1 && this.nearestNode == this.node_list[0])
		{
			this.node_list.RemoveAt(this.node_list.Count - 1);
		}
		else if (this.node_list.Count < 3 || !UIDysonBrush_Shell.Joined(this.nearestNode, this.node_list[0]))
		{
			return;
		}
		this.cycle_list.Clear();
		this.cycle_list.AddRange(this.node_list);
		this.node_list.Clear();
		this.cycle_ids.Clear();
		foreach (DysonNode node in this.cycle_list)
		{
			this.cycle_ids.Add(node.id);
		}
		if (this.Condition() != UIDysonBrush_Shell.BuildCondition.Ok)
		{
			return;
		}
		this.cycle_list[0].layer.NewDysonShell(this.shellProtoId, this.cycle_ids);
		this.cycle_list.Clear();
		this.cycle_ids.Clear();
	}

	// Fewer than three nodes make no cycle; a shell over the same nodes exists already.
	public UIDysonBrush_Shell.BuildCondition Condition()
	{
		if (this.cycle_list.Count < 3)
		{
			return UIDysonBrush_Shell.BuildCondition.NoCycle;
		}
		foreach (DysonShell shell in this.cycle_list[0].shells)
		{
			if (shell.nodes.Count == this.cycle_list.Count && this.cycle_list.TrueForAll(shell.nodes.Contains))
			{
				return UIDysonBrush_Shell.BuildCondition.Exist;
			}
		}
		return UIDysonBrush_Shell.BuildCondition.Ok;
	}

	private static bool Joined(DysonNode a, DysonNode b)
	{
		foreach (DysonFrame frame in a.frames)
		{
			if (frame.nodeA == b || frame.nodeB == b)
			{
				return true;
			}
		}
		return false;
	}
}
