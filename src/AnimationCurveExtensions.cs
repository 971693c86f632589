using UnityEngine;

namespace CommonAPI.Systems
{
	public static class AnimationCurveExtensions
	{
		// A curve whose first key lies after time 0 gains a key at 0: on the line of its first two keys (Ratio), or
		// at the first key's value (Value).
		public static void ExtendKeysBeforeBase(this AnimationCurve curve, Extend.Direction mode)
		{
			Keyframe[] keys = curve.keys;
			if (keys.Length < 1 || keys[0].time <= 0f)
			{
				return;
			}
			if (mode == Extend.Direction.Value)
			{
				curve.AddKey(0f, keys[0].value);
				return;
			}
			if (keys.Length < 2)
			{
				return;
			}
			float slope = (keys[1].value - keys[0].value) / (keys[1].time - keys[0].time);
			curve.AddKey(0f, keys[0].value - slope * keys[0].time);
		}
	}
}
