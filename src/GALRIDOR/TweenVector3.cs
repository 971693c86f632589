/*
 * Interpolates a Vector3 component by component between cached from and to values. Each axis moves
 * only when its toggle is set, so axes can stay fixed.
 */
using UnityEngine;

namespace GALRIDOR
{
	public abstract class TweenVector3 : TweenFromTo<Vector3>
	{
		public bool toggleX;
		public bool toggleY;
		public bool toggleZ;
		
		/// <summary>
		/// Mathf.Lerp clamps factor, so a factor of 1.5 yields the to value on every toggled axis.
		/// </summary>
		public override void OnTween (float factor) 
		{ 
			if(toggleX)
				_Value.x = Mathf.Lerp(mCachedDefaultFromTo.fromValue.x, mCachedDefaultFromTo.toValue.x, factor); 
			if(toggleY)
				_Value.y = Mathf.Lerp(mCachedDefaultFromTo.fromValue.y, mCachedDefaultFromTo.toValue.y, factor);
			if(toggleZ)
				_Value.z = Mathf.Lerp(mCachedDefaultFromTo.fromValue.z, mCachedDefaultFromTo.toValue.z, factor);
		}
	}
}
