/*
 * Sets the value to a linear blend of the cached from and to floats, with factor clamped to 0..1.
 */
using UnityEngine;

namespace GALRIDOR
{
	public abstract class TweenFloat : TweenFromTo<float>
	{
		public override void OnTween (float factor) { _Value = Mathf.Lerp(mCachedDefaultFromTo.fromValue, mCachedDefaultFromTo.toValue, factor); }
	}
}
