/*
 * Interpolates a Vector4 component by component between cached from and to values. Only toggled
 * components are written.
 */
using UnityEngine;

namespace GALRIDOR
{
	public abstract class TweenVector4 : TweenFromTo<Vector4>
	{
		public bool toggleX;
		public bool toggleY;
		public bool toggleZ;
		public bool toggleW;
		
		/// <summary>
		/// With toggleW alone, from w 0, to w 4 and factor 0.25, w becomes 1 while x, y and z stay
		/// untouched.
		/// </summary>
		public override void OnTween (float factor) 
		{ 
			if(toggleX)
				_Value.x = Mathf.Lerp(mCachedDefaultFromTo.fromValue.x, mCachedDefaultFromTo.toValue.x, factor); 
			if(toggleY)
				_Value.y = Mathf.Lerp(mCachedDefaultFromTo.fromValue.y, mCachedDefaultFromTo.toValue.y, factor);
			if(toggleZ)
				_Value.z = Mathf.Lerp(mCachedDefaultFromTo.fromValue.z, mCachedDefaultFromTo.toValue.z, factor);
			if(toggleW)
				_Value.w = Mathf.Lerp(mCachedDefaultFromTo.fromValue.w, mCachedDefaultFromTo.toValue.w, factor);
		}
	}
}
