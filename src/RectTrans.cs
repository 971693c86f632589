using UnityEngine;

public static class RectTrans
{
	// Sets one component of the size delta: axis 0 is the width, axis 1 the height.
	public static void SetSizeDelta(this RectTransform rectTrans, int axis, float value)
	{
		Vector2 sizeDelta = rectTrans.sizeDelta;
		sizeDelta[axis] = value;
		rectTrans.sizeDelta = sizeDelta;
	}

	public static void SetAnchoreY(this RectTransform rectTrans, float y)
	{
		rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, y);
	}

	public static void AddOffsetMaxY(this RectTransform rectTrans, float dy)
	{
		rectTrans.offsetMax = new Vector2(rectTrans.offsetMax.x, rectTrans.offsetMax.y + dy);
	}
}
