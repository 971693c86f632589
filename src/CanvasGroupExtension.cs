/*
 * Sets a canvas group's opacity in one call, as an extension.
 */
using UnityEngine;

public static class CanvasGroupExtension
{
	public static void SetAlpha(this CanvasGroup group, float alpha)
	{
		group.alpha = alpha;
	}
}
