/*
 * Holds a pointer mask's serialized parts: a canvas group, a full rect, four side rects and centre
 * and border images. It also holds a target given as a rect, a RectTransform or a 3D point, plus a
 * radius, a border offset and a text string.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPointerMask : ManualBehaviour
{
	[SerializeField]
	public CanvasGroup canvas;
	[SerializeField]
	public RectTransform fullRect;
	[SerializeField]
	public RectTransform leftRect;
	[SerializeField]
	public RectTransform rightRect;
	[SerializeField]
	public RectTransform topRect;
	[SerializeField]
	public RectTransform bottomRect;
	[SerializeField]
	public Image centerRect;
	[SerializeField]
	public Image borderRect;
	public Rect targetRect;
	public RectTransform targetRectTrans;
	public Vector3 target3D;
	public float radius;
	public RectOffset border;
	public string text;
}
