/*
 * One thing a Tweener changes over its run: a value on a target object, evaluated each step from
 * the run's progress. The curve, when it has keys, eases the progress (0..1) into the factor the
 * value is blended by; without keys the factor is the progress itself.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace GALRIDOR
{
	public abstract class Transformer : MonoBehaviour
	{
		public Object target;

		public AnimationCurve curve;

		/// <summary>
		/// Sets the value for a blend factor between the start (0) and the end (1).
		/// </summary>
		public abstract void OnTween(float factor);

		/// <summary>
		/// Called when the tweener starts a run: takes the start and end values and the target's
		/// current value.
		/// </summary>
		public abstract void OnTweenBegin(Tweener tweener);

		/// <summary>
		/// Writes the value to the target.
		/// </summary>
		public abstract void ApplyValue();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Tween(float progress)
		{
			float factor = (this.curve != null && this.curve.length > 0) ? this.curve.Evaluate(progress) : progress;
			this.OnTween(factor);
			this.ApplyValue();
		}
	}
}
