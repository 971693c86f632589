/*
 * Holds the state of the removal brush: the node, frame and shell under the cursor through
 * pass-through properties, scratch frame and shell lists, and a list of shell ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDysonBrush_Remove : UIDysonBrush
{
	public const float kMaxFrameLen = 0.518f;

	public const float kTestRadius = 0.017f;

	/// <summary>
	/// This is the square of kTestRadius: 0.017 × 0.017 ≈ 0.000289.
	/// </summary>
	public const float kTestRadius2 = 0.00028900002f;

	public List<DysonFrame> _tmp_frame_list;

	public List<DysonShell> _tmp_shell_list;

	public List<int> _del_shell_list;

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

	// The node under the cursor (else the frame) is the brush's. A left click removes the node (with its frames and shells), frame or shell under the cursor.
	public override void _OnUpdate()
	{
		DysonSphereLayer viewLayer = this.editor.selection.viewLayer;
		Vector3 castPos;
		bool cast = this.CastLayer(viewLayer, out castPos);
		this.castNodeGizmo = cast ? UIDysonBrush.NearestNode(viewLayer, castPos, UIDysonBrush_Remove.kTestRadius) : null;
		this.castFrameGizmo = cast && this.castNodeGizmo == null ? UIDysonBrush.NearestFrame(viewLayer, castPos, UIDysonBrush_Remove.kTestRadius) : null;
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		if (this.castNodeGizmo != null)
		{
			this.castNodeGizmo.layer.RemoveDysonNode(this.castNodeGizmo.id);
		}
		else if (this.castFrameGizmo != null)
		{
			this.castFrameGizmo.nodeA.layer.RemoveDysonFrame(this.castFrameGizmo.id);
		}
		else if (this.castShellGizmo != null)
		{
			this.castShellGizmo.parentLayer.RemoveDysonShell(this.castShellGizmo.id);
		}
		else
		{
			return;
		}
		this.castNodeGizmo = null;
		this.castFrameGizmo = null;
		this.castShellGizmo = null;
		this.editor.selection.ClearComponentSelection();
	}
}
