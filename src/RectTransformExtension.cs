/*
 * Helpers for the components of UI objects.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class RectTransformExtension
{
	// The T on the component's object, added there when it has none.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static T GetOrAddComponent<T>(this Component component) where T : Component
	{
		T t = component.GetComponent<T>();
		if (t == null)
		{
			t = component.gameObject.AddComponent<T>();
		}
		return t;
	}

	private static readonly Vector3[] s_Corners = new Vector3[4];

	// Whether the mouse is over the rect, the rect scaled by scale about its centre.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool ContainsInputMouse(this RectTransform rectTrans, float scale = 1f)
	{
		rectTrans.GetWorldCorners(s_Corners);
		Vector2 center = (s_Corners[0] + s_Corners[2]) * 0.5f;
		Vector2 half = (s_Corners[2] - s_Corners[0]) * (0.5f * scale);
		Vector2 mouse = Input.mousePosition;
		return mouse.x >= center.x - half.x && mouse.x <= center.x + half.x && mouse.y >= center.y - half.y && mouse.y <= center.y + half.y;
	}

	// The mouse position, and whether there is a mouse on the screen for the (active) rect to take.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetInputMouseMeta(this RectTransform rectTrans, out Vector2 mousePos)
	{
		mousePos = Input.mousePosition;
		return rectTrans.gameObject.activeInHierarchy && mousePos.x >= 0f && mousePos.y >= 0f && mousePos.x <= (float)Screen.width && mousePos.y <= (float)Screen.height;
	}

	// Moves the rect up and right as far as its lower left corner needs to be inside the area.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetInRect(this RectTransform rectTrans, RectTransform area)
	{
		area.GetWorldCorners(s_Corners);
		Vector3 areaMin = s_Corners[0];
		rectTrans.GetWorldCorners(s_Corners);
		Vector3 pos = rectTrans.position;
		if (s_Corners[0].x < areaMin.x)
		{
			pos.x += areaMin.x - s_Corners[0].x;
		}
		if (s_Corners[0].y < areaMin.y)
		{
			pos.y += areaMin.y - s_Corners[0].y;
		}
		rectTrans.position = pos;
	}

	extension(RectTransform rectTrans)
	{
		// The upper right corner of the rect in world space.
		public Vector2 maxPoint
		{
			get
			{
				Vector3[] corners = new Vector3[4];
				rectTrans.GetWorldCorners(corners);
				return corners[2];
			}
		}
	}

	// True when a child of the transform is active.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool AnyActive(this Transform transform)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).gameObject.activeSelf)
			{
				return true;
			}
		}
		return false;
	}

	// The rect's size delta.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector2 SizeDelta(this RectTransform rectTrans)
	{
		return rectTrans.sizeDelta;
	}

	// The T on the component's object or on the nearest of its parents that has one.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static T GetComponentInParent<T>(Component component) where T : Component
	{
		return component.GetComponentInParent<T>();
	}

	// The world point in the rect's local plane.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector2 InverseTransformPoint(this RectTransform rectTrans, Vector3 worldPoint)
	{
		Vector3 local = rectTrans.InverseTransformPoint(worldPoint);
		return new Vector2(local.x, local.y);
	}

	// The colours the vein icons are tinted with.
	public static readonly Color sColor8F8FFF = new Color(0x8F / 255f, 0x8F / 255f, 1f, 1f);

	public static readonly Color sColor40FF9A = new Color(0x40 / 255f, 1f, 0x9A / 255f, 1f);

	// The component's transform as the rect it is.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static RectTransform rectTransform(this Component component)
	{
		return component.transform as RectTransform;
	}
}
