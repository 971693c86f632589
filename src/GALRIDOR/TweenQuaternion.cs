/*
 * Blends the cached from and to rotations with Quaternion.Lerp, which clamps factor and normalizes
 * the result.
 */
using UnityEngine;

namespace GALRIDOR
{
	public abstract class TweenQuaternion : TweenFromTo<Quaternion>
	{
		public override void OnTween (float factor) 
		{ 
			_Value = Quaternion.Lerp(mCachedDefaultFromTo.fromValue, mCachedDefaultFromTo.toValue, factor); 
		}
	}
}
