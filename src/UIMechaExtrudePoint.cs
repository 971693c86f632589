/*
 * A point on the extrude graph that shows its state with a sprite and a colour, and passes hover
 * and press events to its graph by writing the graph's shared mouse fields. The graph then reads
 * those fields to drive dragging and selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMechaExtrudePoint : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// The graph and index are set from code at runtime, not serialized. The index is the value
    /// this point writes into the graph's hoveringPointIndex.
    /// </summary>
    [NonSerialized] public UIMechaBoneInspectorExtrudeGraph graph;
    [NonSerialized] public int index;
    public RectTransform rectTrans;
    public Image image;
    public UnityEngine.Sprite softSprite;
    public UnityEngine.Sprite hardSprite;
    public Color xColor;
    public Color zColor;
    public Color xSelColor;
    public Color zSelColor;
    public bool selected;
    public Vector2 _position;
    public Vector2 position { get => _position; set => _position = value; }

    /// <summary>
    /// State 0 picks the soft sprite and any other state picks the hard one. The colour follows the
    /// axis and the selected flag. An axis other than X or Z leaves the colour as it was.
    /// </summary>
    public void SetPointState(EAxis axis, int state)
    {
        image.sprite = state == 0 ? softSprite : hardSprite;
        switch (axis)
        {
            case EAxis.X:
                image.color = selected ? xSelColor : xColor;
                break;
            case EAxis.Z:
                image.color = selected ? zSelColor : zColor;
                break;
        }
    }

    public void OnPointerEnter(PointerEventData pointer)
    {
        graph.hoveringPointIndex = index;
    }
    public void OnPointerExit(PointerEventData pointer)
    {
        // Clears the hover to -1 whichever point is currently stored, so leaving any point ends
        // the hover.
        graph.hoveringPointIndex = -1;
    }
    public void OnPointerDown(PointerEventData pointer)
    {
        // Sets the down flags and zeroes the hold timer, so the graph starts timing a possible
        // press-and-hold from this press.
        pointer.pressPosition = image.rectTransform.anchoredPosition;
        graph.mouse_left_down = true;
        graph.mouse_left_down_frame = true;
        graph.mouseLeftDownHold = false;
        graph.leftDownClickHoldTimer = 0;
    }
    public void OnPointerUp(PointerEventData pointer)
    {
        graph.mouse_left_up = true;
        graph.mouse_left_draggingPoint = false;
    }

	// Shows the point's state: its sprite and colour by the graph's axis.
	public void RefreshState()
	{
		SetPointState(EAxis.X, selected ? 1 : 0);
	}
}
