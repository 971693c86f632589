/*
 * Interactive editor for an extrude filter's control points, with x from 0 to 10 and y from -10 to
 * 10. viewCenter and pixelStep define the view, and the conversion methods map grid to
 * content-local to world space and back. Pointer callbacks record hovering, background panning and
 * point dragging; _OnUpdate then turns these into panning, zoom, key steps, deletion and point
 * moves. Dragging the first point to the left shifts every point right instead of moving it past
 * 0. Point and line objects are pooled by control-point index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.Profiling;
using VoxelBuilder;

public partial class UIMechaBoneInspectorExtrudeGraph : UIMechaBoneInspectorBase, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
	public VoxelFilter_Extrude	filter;
	public RectTransform		contentRect;
	public RectTransform		graphRect;
	public Image				gridImage;
	public Material				gridMat;

	/// <summary>
	/// Setter writes stay within ±0.2, while _OnOpen assigns the field directly.
	/// </summary>
	public float				_pixelStep;
	public Vector2				_viewCenter;
	
	public UIMechaExtrudePoint	pointPrefab;
	public Image				linePrefab;
	public Color				xLineColor;
	public Color				zLineColor;

	/// <summary>
	/// Point objects pooled by control-point index.
	/// </summary>
	public UIMechaExtrudePoint[]points;
	public Image[]				lines;

	[NonSerialized]
	public List<int>			selectedPoints = new List<int>();

	public bool					hovering;
	public PointerEventData		hoveringEvt;

	public bool					dragging;
	public PointerEventData		draggingEvt;

	public bool					pointDragging;
	public PointerEventData		pointDraggingEvt;
	public bool					pointDragged;
	/// <summary>
	/// Running sum of snapped moves; applied moves are subtracted again, so it keeps only the moves
	/// that were not applied.
	/// </summary>
	public Vector2				accPointDragDelta;

	/// <summary>
	/// Pressed control point, or -1 for none; the filter panel edits this point.
	/// </summary>
	public int					_downCtrlIndex = -1;
	/// <summary>
	/// Set to the dragged point after a move of more than 5 pixels.
	/// </summary>
	public int					_lastSwitchPoint = -1;
	
	public float pixelStep
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _pixelStep; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_pixelStep = Mathf.Clamp(value, -0.2f, 0.2f);
		}
	}

	public Vector2 viewCenter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _viewCenter; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			value.x = Mathf.Clamp(value.x, 0f, 10f);
			// y is clamped to -10..10, matching the extrude range.
			value.y = Mathf.Clamp(value.y, -10f, 10f);
			_viewCenter = value;
			RefreshAll();
		}
	}

	public Vector4 minmaxPos
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
            var rect = contentRect.rect;
            // The bottom corner is grid (0,-10), so the visible range spans the negative half.
            // Example: centre (5,0), step 5 and rect ±30 give (-25,-30,25,30).
            var minPos = GridToLocalPoint(new Vector2(0f, -10f));
            var maxPos = GridToLocalPoint(new Vector2(10f, 10f));
            minPos.x = Mathf.Max(minPos.x, rect.xMin);
            minPos.y = Mathf.Max(minPos.y, rect.yMin);
            maxPos.x = Mathf.Min(maxPos.x, rect.xMax);
            maxPos.y = Mathf.Min(maxPos.y, rect.yMax);
            return new Vector4(minPos.x, minPos.y, maxPos.x, maxPos.y);
        }
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
	{
		base._OnCreate();

		rectTrans			= GetComponent<RectTransform>();
		boneGroup			= GetComponentInParent<UIMechaBoneGroup>();
		mechaEditor			= boneGroup.mechaEditor;

		// The grid material is copied per graph and destroyed with it in _OnDestroy.
		gridImage.material	= gridMat = new Material(gridImage.material);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
	{
		base._OnDestroy();
		if (gridMat != null)
			Destroy(gridMat);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
	{
		return base._OnInit();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
	{
		if (!skipTierCheck)
			ClearSelectedPoints();

		base._OnFree();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
	{
		gameObject.SetActive(true);

		filter = boneArmorModel.filter as VoxelFilter_Extrude;
		// Clears the filter's cache when the graph opens.
		filter.ClearCache();
		var rect = (transform as RectTransform).rect;
		// Example: a 480×300 rect gives min(80, 240) / 10 = 8.
		_pixelStep = Mathf.Min(rect.width / 6f, rect.height - 60f) / 10f;
		RefreshAll();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
	{
		gameObject.SetActive(false);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
	{
		// l0 is never below 64, and l1 and l2 equal pixelStep.
		float l0 = Mathf.Max(64f, _pixelStep * 2f);
		float l1 = _pixelStep * 1f;
		float l2 = _pixelStep / 1f;
		if (dragging)
		{
			Vector2 p0 = draggingEvt.pressPosition;
			Vector2 p1 = draggingEvt.position;

			Vector2 v = p1 - p0;
			// The pan offset is capped at 125, so dragging farther does not pan faster.
			float l = Mathf.Min(125f, v.magnitude);
			// Example: offset (0,50), step 0.2 and 0.02 s lower viewCenter.y by 8×50×0.2×0.02 =
			// 1.6.
			viewCenter -= 8f * l * l2 * Time.deltaTime * v.normalized;
		}
		else if (hovering)
		{
			// Zoom comes from the scroll delta while hovering and not panning.
			SetPixelStep(hoveringEvt.scrollDelta, hoveringEvt.position);
			if (GetDelKey())
			{
				bool _has_remove = false;
				// Highest indices go first, so lower indices stay valid while points are removed;
				// base points are kept.
				var removings = selectedPoints.OrderByDescending(i => i).ToList();
				while (removings.Count > 0)
				{
					int r = removings.Max();
					removings.Remove(r);
					if (filter.ctrlData[r].isBase)
						continue;
					filter.Remove(r);
					_has_remove = true;
				}
				// The change flag is set only if a point was actually removed.
				if (_has_remove) selection.hasFilterChange = true;
				ClearSelectedPoints();
				RefreshAll();
			}
			if (GetLKey())
			{
				// A press of L, R, U or D moves the view by l1 × deltaTime × l0: 0.1 × 0.02 × 64 =
				// 0.128 units.
				viewCenter += -Vector2.right * l1 * Time.deltaTime * l0;
			}
			if (GetRKey())
			{
				viewCenter += Vector2.right * l1 * Time.deltaTime * l0;
			}
			if (GetUKey())
			{
				viewCenter += Vector2.up * l1 * Time.deltaTime * l0;
			}
			if (GetDKey())
			{
				viewCenter += -Vector2.up * l1 * Time.deltaTime * l0;
			}
			if (GetCKey() && !pointDragging && _downCtrlIndex >= 0)
			{
				// C centres the view on the pressed point while no point drag is running.
				viewCenter = filter.ctrlData[_downCtrlIndex].point;
			}
		}

		// Unlike the curve graph, a drag needs a pressed point.
		if (pointDragging && _downCtrlIndex >= 0)
		{
			Vector2 p = pointDraggingEvt.position;
			Vector2 a = ScreenToGridPoint(p);
			// d is the grid movement since the last pointer position; b0 and b1 bound the point to
			// (0,-10)..(10,10).
			Vector2 d = a - ScreenToGridPoint(p - pointDraggingEvt.delta);
			Vector2 b0 = Vector2.up * -10f;
			Vector2 b1 = Vector2.right * 10f + Vector2.up * 10f;

			int ctrlIndex = _downCtrlIndex;
			// cd is read before the move, so the edge test and the clamp below use the point's
			// position from before this frame.
			VoxelGridPoint cd = filter.ctrlData[ctrlIndex];
			{
				// Points marked isX or isZ move only along x.
				if (cd.isX || cd.isZ)
					d.y = 0f;
			}
			if (GetLShiftKey())
				d.x = 0f;
			if (GetRShiftKey())
				d.y = 0f;
			// Shift keys lock an axis, and the move is then snapped to tenths.
			d = GridVectorAlignment(d);
			accPointDragDelta = accPointDragDelta + d;

			// Nothing is changed or flagged in a frame whose snapped move is zero.
			if (d != Vector2.zero)
			{
				Vector4 mmp = minmaxPos;
				// A pointer close to the edges of the visible range recentres the view on the
				// point, clamped into the grid.
				if (a.x < 0.5f + mmp.x || a.x > -0.5f + mmp.z || a.y < -9.5f + mmp.y || a.y > 9.5f + mmp.w)
				{
					Vector2 l = Vector2.zero ;
					l.x = Mathf.Clamp(cd.point.x, 0f, 10f);
					l.y = Mathf.Clamp(cd.point.y, -10f, 10f);
					viewCenter = l;
				}

				// Moving the first point below x 0 shifts every point, the first included, right
				// by -d.x: with d.x of -0.2, every x grows by 0.2.
				if (ctrlIndex == 0 && cd.point.x + d.x < 0f)
				{
					for (int i = 0; i < filter.ctrlData.Count; i++)
					{
						var _ = filter.ctrlData[i];
						_.point += Vector2.right * -d.x;
						filter.ctrlData[i] = _;
					}
				}
				else
				{
					// Any other move is clamped into b0..b1.
					filter.ctrlData[ctrlIndex].point = Vector2.Min(b1, Vector2.Max(b0, cd.point + d));
				}
				accPointDragDelta = accPointDragDelta - d;

				pointDragged			= true;
				selection.hasFilterChange	= true;
				boneGroup.quickCreate.MarkStaticDirty();
			}
			// A pointer more than 5 pixels from the press records this point as the last switch
			// point.
			if (Vector3.Distance(pointDraggingEvt.pressPosition, pointDraggingEvt.position) > 5f)
				_lastSwitchPoint = ctrlIndex;
			RefreshAll();
			// X switches the pressed point only before it is recorded, then refreshes this bone's
			// transform info in the group.
			if (ctrlIndex != _lastSwitchPoint && Input.GetKeyDown(KeyCode.X))
			{
				_downCtrlIndex = _lastSwitchPoint = ctrlIndex;
				var uiMainBody = boneGroup.dynamicInspectors.Find(f => f.boneId == boneId).transformVolumePanel;
				uiMainBody.RefreshTransformInfo();
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public T GetOrCreateUI<T>(T prefab, int index, T[] pool) where T : Component
	{
		// Callers resize the field first, so this local growth is only a fallback.
		if (index >= pool.Length)
		{
			var p = pool;
			pool = new T[index + 1];
			Array.Copy(p, pool, p.Length);
		}

		T t = pool[index];
		// Null or destroyed slots get a new instance under graphRect with a centred pivot.
		if (t == null)
		{
			t = Instantiate(prefab, graphRect);
			(t.transform as RectTransform).pivot = new Vector2(0.5f, 0.5f);
			pool[index] = t;
		}
		return t;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableTailUIs<T>(int startIndex, T[] pool) where T : Component
	{
		// Objects beyond startIndex are hidden and kept for reuse.
		for (int i = startIndex; i < pool.Length; i++)
		{
			var t = pool[i];
			if (t != null)
			{
				t.gameObject.SetActive(false);
			}
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UIMechaExtrudePoint GetOrCreatePoint(int index)
	{
		if (index >= points.Length)
			Array.Resize(ref points, index + 1);
		return GetOrCreateUI(pointPrefab, index, points);
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Image GetOrCreateLine(int index)
	{
		if (index >= lines.Length)
			Array.Resize(ref lines, index + 1);
		return GetOrCreateUI(linePrefab, index, lines);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshPoint(int index)
	{
		UIMechaExtrudePoint point = GetOrCreatePoint(index);
		point.gameObject.SetActive(true);
		// The point is positioned in contentRect's local space, going through screen space.
		point.transform.localPosition = ScreenToLocalPoint(GridToScreenPoint(filter.ctrlData[index].point));
		point.RefreshState();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshLine(int index)
	{
		Image line = GetOrCreateLine(index);
		line.gameObject.SetActive(true);
		Vector2 lp = ScreenToLocalPoint(GridToScreenPoint(filter.ctrlData[index].point));
		// The line joins a point to the next one, so index + 1 must exist.
		Vector2 rp = ScreenToLocalPoint(GridToScreenPoint(filter.ctrlData[index + 1].point));
		line.transform.localPosition = lp;
		Vector2 sizeDelta = new Vector2(Vector2.Distance(lp, rp), 2f);
		(line.transform as RectTransform).sizeDelta = sizeDelta;
		float angle = Vector2.SignedAngle(Vector2.right, rp - lp);
		line.transform.localEulerAngles = Vector3.forward * angle;
	}
	
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerEnter(PointerEventData pointer)
	{
		// Hover changes are ignored while the graph is locked.
		if (!interactable)
			return;

		hovering = true;
		hoveringEvt = pointer;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerExit(PointerEventData pointer)
	{
		if (!interactable)
			return;

		hovering = false;
		hoveringEvt = null;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerDown(PointerEventData pointer)
	{
		if (!interactable)
			return;

		// A background press clears the pressed point; the right button starts a pan, and other
		// buttons clear the selection.
		_downCtrlIndex = -1;

		if (pointer.button == PointerEventData.InputButton.Right)
		{
			dragging = true;
			draggingEvt = pointer;
		}
		else
		{
			ClearSelectedPoints();
			RefreshAll();
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerUp(PointerEventData pointer)
	{
		if (!interactable)
			return;

		// A release clears the pressed point, and a right-button release ends the pan.
		_downCtrlIndex = -1;

		if (pointer.button == PointerEventData.InputButton.Right)
		{
			dragging = false;
			draggingEvt = null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearSelectedPoints()
	{
		selectedPoints.Clear();
		refreshPointInfo();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointLeftDown(int index, PointerEventData pointer)
	{
		if (!interactable)
			return;

		// Left control breaks the node; either end point breaks both ends.
		if (GetLControlKey())
		{
			if (index == 0 || index == filter.ctrlData.Count - 1)
			{
				BreakNode(0);
				BreakNode(filter.ctrlData.Count - 1);
			}
			else
				BreakNode(index);
			RefreshAll();
			return;
		}

		if (pointer.button == PointerEventData.InputButton.Left)
		{
			pointDragging = true;
			pointDraggingEvt = pointer;
			pointDragged = false;
			accPointDragDelta = Vector2.zero;

			// Shift toggles selection membership without pressing the point, and base points can
			// be added.
			if (GetLShiftKey())
			{
				if (selectedPoints.Contains(index))
					selectedPoints.Remove(index);
				else
					selectedPoints.Add(index);
			}
			else
			{
				// A plain click presses the point and either brings it to the front of the
				// selection or makes it the only selected point.
				_downCtrlIndex = index;
				if (selectedPoints.Contains(index))
				{
					selectedPoints.Remove(index);
					selectedPoints.Insert(0, index);
				}
				else
				{
					selectedPoints.Clear();
					selectedPoints.Add(index);
				}
			}

			refreshPointInfo();
			RefreshAll();
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointLeftUp(int index, PointerEventData pointer)
	{
		if (!interactable)
			return;

		if (pointer.button == PointerEventData.InputButton.Left)
		{
			pointDragging = false;
			pointDraggingEvt = null;

			// A click without a drag, with left alt held, opens the tier panel for the point.
			if (!pointDragged)
			{
				if (GetLAltKey())
				{
					pointTierPanel.OnOpenClick(index);
				}
			}

			accPointDragDelta = Vector2.zero;
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointRightDown(int index, PointerEventData pointer)
	{
		if (!interactable)
			return;

		if (pointer.button == PointerEventData.InputButton.Right)
		{
			// Base points open no context action.
			if (filter.ctrlData[index].isBase)
				return;

			var game = UIRoot.instance.uiGame;
			game.tooltip.Close();

			// The callback builds a row for this bone in the object list's inspector tree, updates
			// the tree and refreshes that row's transform info.
			game.OpenUIWithToggle(game.objListPanel, () => {
				var uiObjList = game.objListPanel;
				var uiCoreBones = uiObjList.inspectorTree;
				uiCoreBones.FuzzyClear();
				UIMechaBoneInspector inspector = new UIMechaBoneInspector();
				inspector.boneId = boneId;
				inspector._bind_core = false;
				inspector._OnCreate();

				uiCoreBones.CreateInspector(null, inspector);

				var data = filter.ctrlData[index];
				Debug.Log(data.tier);

				uiObjList.inspectorTree.FuzzyUpdate();

				var uiMainBody = uiCoreBones.dynamicInspectors.Find(f => f.boneId == boneId).transformVolumePanel;

				uiMainBody.RefreshTransformInfo();
			});
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnApplicationFocus(bool focus)
	{
		// On losing focus during a drag that has not moved, the pending click is applied as a
		// shift toggle, a control break or a single selection.
		if (!focus && pointDragging)
		{
			if (!pointDragged && _downCtrlIndex >= 0)
			{
				bool ControlKey = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
				if (GetLShiftKey())
				{
					if (selectedPoints.Contains(_downCtrlIndex))
						selectedPoints.Remove(_downCtrlIndex);
					else
						selectedPoints.Add(_downCtrlIndex);
				}
				else if (ControlKey && (_downCtrlIndex == 0 || _downCtrlIndex == filter.ctrlData.Count - 1))
				{
					BreakNode(0);
					BreakNode(filter.ctrlData.Count - 1);
				}
				else if (ControlKey)
					BreakNode(_downCtrlIndex);
				else
				{
					selectedPoints.Clear();
					selectedPoints.Add(_downCtrlIndex);
				}
				RefreshAll();
			}
			pointDragging = false;
			pointDraggingEvt = null;
		}

		// Any focus change clears the pressed point.
		_downCtrlIndex = -1;
	}
}

// The second part: the grid's conversions, the keys and the tier check.
public partial class UIMechaBoneInspectorExtrudeGraph
{
	[NonSerialized] public bool skipTierCheck;
	[NonSerialized] public object lastBodyParam;
	public UIMechaPointTierPanel pointTierPanel;

	[NonSerialized] public int hoveringPointIndex = -1;
	[NonSerialized] public bool mouse_left_down;
	[NonSerialized] public bool mouse_left_down_frame;
	[NonSerialized] public bool mouseLeftDownHold;
	[NonSerialized] public bool mouse_left_up;
	[NonSerialized] public bool mouse_left_draggingPoint;
	[NonSerialized] public float leftDownClickHoldTimer;

	// Grid units (0..10) to the content's local pixels around the view centre, and back.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector2 GridToLocalPoint(Vector2 grid)
	{
		// Example: centre (5,0), step 5 and grid (3,-2) give local (-10,-10).
		return (grid - viewCenter) * pixelStep;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector2 LocalToGridPoint(Vector2 local)
	{
		// A zero step returns the view centre rather than dividing by zero.
		return pixelStep == 0f ? viewCenter : local / pixelStep + viewCenter;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector2 LocalToScreenPoint(Vector2 local)
	{
		return contentRect.TransformPoint(local);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector2 ScreenToLocalPoint(Vector2 screen)
	{
		return contentRect.InverseTransformPoint(screen);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector2 GridToScreenPoint(Vector2 grid)
	{
		return LocalToScreenPoint(GridToLocalPoint(grid));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector2 ScreenToGridPoint(Vector2 screen)
	{
		return LocalToGridPoint(ScreenToLocalPoint(screen));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPixelStep(Vector2 scrollDelta, Vector2 position)
	{
		// One unit of scroll changes the step by 0.01, within the setter's ±0.2.
		pixelStep = pixelStep + scrollDelta.y * 0.01f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BreakNode(int index)
	{
		// Breaking a node clears the point's isBase flag.
		filter.ctrlData[index].isBase = false;
	}
}
