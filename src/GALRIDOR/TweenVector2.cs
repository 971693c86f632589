/*
 * Interpolates only the toggled components of a Vector2 between cached from and to values.
 * Untoggled components keep their current value.
 */
using UnityEngine;

namespace GALRIDOR
{
	public abstract class TweenVector2 : TweenFromTo<Vector2>
	{
		public bool toggleX;
		public bool toggleY;
		
		/// <summary>
		/// With only toggleX set, from (0,5), to (10,9) and factor 0.3, x becomes 3 and y stays
		/// unchanged.
		/// </summary>
		public override void OnTween (float factor) 
		{ 
			if(toggleX)
				_Value.x = Mathf.Lerp(mCachedDefaultFromTo.fromValue.x, mCachedDefaultFromTo.toValue.x, factor); 
			if(toggleY)
				_Value.y = Mathf.Lerp(mCachedDefaultFromTo.fromValue.y, mCachedDefaultFromTo.toValue.y, factor);
		}
	}
}
