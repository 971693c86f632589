/*
 * Interpolates a colour from cached from and to values. Only channels whose toggle is set are
 * rewritten; the rest keep whatever value they already held.
 */
using UnityEngine;

namespace GALRIDOR
{
	public abstract class TweenColor : TweenFromTo<Color>
	{
		public bool toggleR;
		public bool toggleG;
		public bool toggleB;
		public bool toggleA;
		
		/// <summary>
		/// Mathf.Lerp clamps factor to 0..1, so with from r 0, to r 1 and factor 0.5, r becomes
		/// 0.5.
		/// </summary>
		public override void OnTween (float factor) 
		{ 
			if(toggleR)
				_Value.r = Mathf.Lerp(mCachedDefaultFromTo.fromValue.r, mCachedDefaultFromTo.toValue.r, factor); 
			if(toggleG)
				_Value.g = Mathf.Lerp(mCachedDefaultFromTo.fromValue.g, mCachedDefaultFromTo.toValue.g, factor);
			if(toggleB)
				_Value.b = Mathf.Lerp(mCachedDefaultFromTo.fromValue.b, mCachedDefaultFromTo.toValue.b, factor);
			if(toggleA)
				_Value.a = Mathf.Lerp(mCachedDefaultFromTo.fromValue.a, mCachedDefaultFromTo.toValue.a, factor);
		}
	}
}
