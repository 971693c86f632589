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
}
