/*
 * Handle for one point of a curve graph, where index picks the entry of graph.curve.points it
 * shows. Pointer events set that entry's prelight and selected flags and then redraw states. A
 * left press selects the point, toggling it in child mode and otherwise making it the only
 * selection. A right press starts a graph drag if none is running, and releasing the right button
 * ends it.
 */
#pragma warning disable IDE1006, CS1591
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static UnityEngine.Mathf;
using static UnityEngine.RectTransformUtility;
using static UnityEngine.Application;

public class UIMechaCurvePoint : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
	[NonSerialized]
	public UIMechaBoneInspectorCurveGraph graph;
	[NonSerialized]
	public int index;

	public RectTransform rectTrans;
	public Image image;

	public Sprite softSprite;
	public Sprite hardSprite;

	public Color xColor;
	public Color zColor;
	public Color xSelColor;
	public Color zSelColor;

	public bool selected;

	public Vector2 _position;
	public Vector2 position
	{
		get => _position;
		set => _position = value;
	}

	/// <summary>
	/// Any nonzero state uses the hard sprite; the colour follows the axis (X, or else the Z
	/// colours) and this component's own selected flag, not the curve point's.
	/// </summary>
	public void SetPointState(EAxis axis, int state)
	{
		if (state != 0)
			image.sprite = hardSprite;
		else
			image.sprite = softSprite;
		if (axis == EAxis.X)
			image.color = selected ? xSelColor : xColor;
		else
			image.color = selected ? zSelColor : zColor;
	}

	public void OnPointerEnter(PointerEventData pointer)
	{
		graph.curve.points[index].prelight = true;
		SetPointState(graph.axis, graph.curve.points[index].state);
	}

	public void OnPointerExit(PointerEventData pointer)
	{
		graph.curve.points[index].prelight = false;
		SetPointState(graph.axis, graph.curve.points[index].state);
	}

	public void OnPointerDown(PointerEventData pointer)
	{
		if (pointer.button == PointerEventData.InputButton.Left)
		{
			if (Control.childMode)
				graph.curve.points[index].selected = !graph.curve.points[index].selected;
			else
			{
				for (var i = 0; i < graph.curve.points.Length; i++)
					graph.curve.points[i].selected = (i == index);
			}
			graph.RefreshPointState(VoxelFilter.PointState.Select);
		}
		else if (pointer.button == PointerEventData.InputButton.Right && graph.dragging == null)
		{
			// Only one drag at a time: a right press while graph.dragging is set does nothing.
			graph.EnableDrag(index);
		}
	}

	public void OnPointerUp(PointerEventData pointer)
	{
		if (pointer.button == PointerEventData.InputButton.Right)
		{
			graph.DisableDrag();
		}
	}

	// Shows the point's state: its sprite and colour by the graph's axis.
	public void RefreshState()
	{
		// The selected flag is passed as the state, so a selected point gets the hard sprite.
		SetPointState(EAxis.X, selected ? 1 : 0);
	}
}
