/*
 * Restarts a Text's Tweener from the text's current local position; does nothing when no Tweener
 * is attached.
 */
using GALRIDOR;
using UnityEngine;
using UnityEngine.UI;

public static class TextExtension
{
	public static void RefreshTweenPosition(this Text text)
	{
		Tweener tweener = text.GetComponent<Tweener>();
		if (tweener != null)
		{
			tweener.from = text.rectTransform.localPosition;
			tweener.PlayTween();
		}
	}
}
