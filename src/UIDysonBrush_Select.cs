/*
 * Holds the state of the selection brush. It keeps the chosen layer, node, frame and shell ids,
 * and the hovered node, frame and shell behind pass-through properties. It also keeps scratch
 * frame and shell lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDysonBrush_Select : UIDysonBrush
{
	public int selectedLayerId;

	public int selectedNodeId;

	public int selectedFrameId;

	public int selectedShellId;

	public const float kMaxFrameLen = 0.518f;

	public const float kTestRadius = 0.017f;

	/// <summary>
	/// This is the square of kTestRadius: 0.017 squared ≈ 0.000289.
	/// </summary>
	public const float kTestRadius2 = 0.00028900002f;

	public List<DysonFrame> _tmp_frame_list;

	public List<DysonShell> _tmp_shell_list;

	public DysonNode _castNodeGizmo;

	public DysonFrame _castFrameGizmo;

	public DysonShell _castShellGizmo;

	public DysonNode castNodeGizmo
	{
		get { return _castNodeGizmo; }
		set { _castNodeGizmo = value; }
	}

	public DysonFrame castFrameGizmo
	{
		get { return _castFrameGizmo; }
		set { _castFrameGizmo = value; }
	}

	public DysonShell castShellGizmo
	{
		get { return _castShellGizmo; }
		set { _castShellGizmo = value; }
	}

	// The node under the cursor (else the frame) is the brush's. A left click selects the node, frame or shell under the cursor, or takes it off the selection.
	public override void _OnUpdate()
	{
		DysonSphereLayer viewLayer = this.editor.selection.viewLayer;
		Vector3 castPos;
		bool cast = this.CastLayer(viewLayer, out castPos);
		this.castNodeGizmo = cast ? UIDysonBrush.NearestNode(viewLayer, castPos, UIDysonBrush_Select.kTestRadius) : null;
		this.castFrameGizmo = cast && this.castNodeGizmo == null ? UIDysonBrush.NearestFrame(viewLayer, castPos, UIDysonBrush_Select.kTestRadius) : null;
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		if (this.castNodeGizmo != null)
		{
			this.editor.selection.OnNodeClick(this.castNodeGizmo);
		}
		else if (this.castFrameGizmo != null)
		{
			this.editor.selection.OnFrameClick(this.castFrameGizmo);
		}
		else if (this.castShellGizmo != null)
		{
			this.editor.selection.OnShellClick(this.castShellGizmo);
		}
	}
}
