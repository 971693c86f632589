/*
 * Tweens the size (sizeDelta) of a rect transform: sourceRectTransform, else the target, else the
 * rect transform of its own object.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace GALRIDOR
{
	public class TweenSizeDelta : TweenVector2
	{
		public RectTransform sourceRectTransform;

		private RectTransform rectTransform
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// sourceRectTransform wins even when target is set; a destroyed transform compares
				// equal to null in Unity and counts as unset.
				if (this.sourceRectTransform != null)
				{
					return this.sourceRectTransform;
				}
				RectTransform rectTransform = this.target as RectTransform;
				if (rectTransform != null)
				{
					return rectTransform;
				}
				// This is null when the object has a plain Transform, and the two methods below
				// then fall back.
				return base.transform as RectTransform;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Vector2 GetValue()
		{
			RectTransform rectTransform = this.rectTransform;
			// Without a rect transform the start value is Vector2.zero, and SetValue writes
			// nothing.
			return (rectTransform != null) ? rectTransform.sizeDelta : Vector2.zero;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void SetValue(Vector2 value)
		{
			RectTransform rectTransform = this.rectTransform;
			if (rectTransform != null)
			{
				rectTransform.sizeDelta = value;
			}
		}
	}
}
