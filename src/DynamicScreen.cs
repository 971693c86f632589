using UnityEngine;

public static class DynamicScreen
{
	public static void SetSizeDelta(RectTransform rectTrans, float width, float height)
	{
		rectTrans.sizeDelta = new Vector2(width, height);
	}

	// Puts the rect at the height posY and makes it height tall.
	public static void SetRect(RectTransform rectTrans, float posY, float height)
	{
		rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, posY);
		rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, height);
	}

	// Puts the rect at (posX, posY) below the content height, with its vertical pivot at where that
	// height lies within maxHeight.
	public static void SetPivot(RectTransform rectTrans, float posY, float posX, float contentHeight, float pivotX, float maxHeight)
	{
		float pivotY = (maxHeight > 0f) ? Mathf.Clamp01(contentHeight / maxHeight) : 0f;
		rectTrans.pivot = new Vector2(pivotX, pivotY);
		rectTrans.anchoredPosition = new Vector2(posX, posY - contentHeight);
	}
}
