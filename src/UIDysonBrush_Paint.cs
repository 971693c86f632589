/*
 * Holds the state of the surface-painting brush: its color, size, strength, target filter, mode
 * flags and the node, frame and shell under the cursor.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDysonBrush_Paint : UIDysonBrush
{
	/// <summary>
	/// Each member is its own bit, so several can be OR-ed into one mask.
	/// </summary>
	public enum EPaintBrushFilter
	{
		node = 1,
		frame = 2,
		shell = 4,
		grid = 8
	}

	public UIDEPaintingbox paintingbox;

	public int targetFilter;

	public float strength;

	public bool pickColorMode;

	public bool superBrightMode;

	public bool eraseMode;

	public Color32 _paint;

	public int _size;

	public const float kMaxFrameLen = 0.518f;

	public const float kTestRadius = 0.017f;

	/// <summary>
	/// This is the square of kTestRadius: 0.017 × 0.017 ≈ 0.000289.
	/// </summary>
	public const float kTestRadius2 = 0.00028900002f;

	public List<DysonFrame> _tmp_frame_list;

	public List<DysonShell> _tmp_shell_list;

	public DysonNode _castNodeGizmo;

	public DysonFrame _castFrameGizmo;

	public DysonShell _castShellGizmo;

	public Color32 paint
	{
		get { return _paint; }
		set { _paint = value; }
	}

	/// <summary>
	/// Gives 15 when PainterMaterialSystem.NUM_PARAMS is 16, and 5 for any other count.
	/// </summary>
	public int maxPainterBrushSize => PainterMaterialSystem.NUM_PARAMS == 16 ? 15 : 5;

	public int size
	{
		get { return _size; }
		set { _size = value; }
	}

	/// <summary>
	/// True only when targetFilter is zero or negative, because an int falls below 0.5 only then.
	/// </summary>
	public bool isGridMode => targetFilter < 0.5f;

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

	public UIDEToolboxBrush.OverrideModel overrideModel = new UIDEToolboxBrush.OverrideModel();

	// 0 node, 1 frame, 2 eraser, from 3 the grid modes.
	public int paintGridMode;

	// Another name of the paint.
	public Color paintingColor
	{
		get { return this.paint; }
		set { this.paint = value; }
	}

	public float subPaintStrength = 1f;

	public event System.Action onSelectionChange;

	// The node under the cursor (else the frame) is the brush's. A left click paints the node, frame or shell under the cursor (erase mode: takes its paint away), the layer is
	// listed as painted on its orbit, and the paint is announced to the painting box.
	public override void _OnUpdate()
	{
		DysonSphereLayer viewLayer = this.editor.selection.viewLayer;
		Vector3 castPos;
		bool cast = this.CastLayer(viewLayer, out castPos);
		this.castNodeGizmo = cast ? UIDysonBrush.NearestNode(viewLayer, castPos, UIDysonBrush_Paint.kTestRadius) : null;
		this.castFrameGizmo = cast && this.castNodeGizmo == null ? UIDysonBrush.NearestFrame(viewLayer, castPos, UIDysonBrush_Paint.kTestRadius) : null;
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		Color32 c = this.eraseMode ? new Color32(0, 0, 0, 0) : this.paint;
		if (this.castNodeGizmo != null)
		{
			this.castNodeGizmo.color = c;
		}
		else if (this.castFrameGizmo != null)
		{
			this.castFrameGizmo.color = c;
		}
		else if (this.castShellGizmo != null)
		{
			this.castShellGizmo.color = c;
		}
		else
		{
			return;
		}
		if (!this.eraseMode && !viewLayer.paints.Exists((DysonLayerPainting p) => p.orbitId == viewLayer.orbitId))
		{
			viewLayer.paints.Add(new DysonLayerPainting { orbitId = viewLayer.orbitId });
		}
		if (this.onSelectionChange != null)
		{
			this.onSelectionChange();
		}
	}
}
