/*
 * A transformer of one value type that blends from a start to an end value. The from and to set on
 * the component are its defaults; a run caches them in mCachedDefaultFromTo, except that a vector
 * value (Vector2, Vector3) takes the from and to of the tweener that runs it. _Value starts as the
 * target's current value, so the parts a subclass doesn't write keep what they held.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace GALRIDOR
{
	public abstract class TweenFromTo<T> : Transformer
	{
		[Serializable]
		public struct FromTo
		{
			public T fromValue;

			public T toValue;
		}

		public T from;

		public T to;

		[NonSerialized]
		public TweenFromTo<T>.FromTo mCachedDefaultFromTo;

		[NonSerialized]
		public T _Value;

		/// <summary>
		/// The target's current value.
		/// </summary>
		protected abstract T GetValue();

		protected abstract void SetValue(T value);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnTweenBegin(Tweener tweener)
		{
			this.mCachedDefaultFromTo.fromValue = this.from;
			this.mCachedDefaultFromTo.toValue = this.to;
			if (tweener != null)
			{
				if (typeof(T) == typeof(Vector3))
				{
					this.mCachedDefaultFromTo.fromValue = (T)(object)tweener.from;
					this.mCachedDefaultFromTo.toValue = (T)(object)tweener.to;
				}
				else if (typeof(T) == typeof(Vector2))
				{
					this.mCachedDefaultFromTo.fromValue = (T)(object)(Vector2)tweener.from;
					this.mCachedDefaultFromTo.toValue = (T)(object)(Vector2)tweener.to;
				}
			}
			this._Value = this.GetValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ApplyValue()
		{
			this.SetValue(this._Value);
		}
	}
}
