/*
 * Runs its transformers over a duration: each step advances the run by Time.deltaTime and gives
 * every enabled transformer the progress (0..1); at the end it calls onComplete. The frame loop
 * steps it through Update, and a window may also call Update by hand from its own update: a run
 * advances at most once a frame either way. from and to are the start and end that the vector
 * transformers take.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;

namespace GALRIDOR
{
	public class Tweener : MonoBehaviour
	{
		public Vector3 from;

		public Vector3 to;

		public float duration = 0.3f;

		public Transformer[] tweens;

		public UnityEvent onComplete = new UnityEvent();

		// Seconds since the start of the run.
		[NonSerialized]
		public float time;

		[NonSerialized]
		public bool playing;

		[NonSerialized]
		private bool begun;

		[NonSerialized]
		private int steppedFrame = -1;

		/// <summary>
		/// Starts a run from the beginning with the current from, to and duration.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PlayTween()
		{
			this.Begin();
			this.playing = true;
			this.Apply(0f);
		}

		/// <summary>
		/// Goes on with a stopped run, or starts a new one when none is under way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Play()
		{
			if (this.begun && this.time < this.duration)
			{
				this.playing = true;
				return;
			}
			this.PlayTween();
		}

		/// <summary>
		/// Stops the run and puts every transformer back at the start.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Rewind()
		{
			this.Begin();
			this.playing = false;
			this.Apply(0f);
		}

		/// <summary>
		/// Stops the run where it is, without onComplete.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Kill()
		{
			this.playing = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update()
		{
			if (!this.playing || this.steppedFrame == Time.frameCount)
			{
				return;
			}
			this.steppedFrame = Time.frameCount;
			this.time += Time.deltaTime;
			float progress = (this.duration > 0f) ? Mathf.Clamp01(this.time / this.duration) : 1f;
			this.Apply(progress);
			if (progress >= 1f)
			{
				this.playing = false;
				this.begun = false;
				this.onComplete.Invoke();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Begin()
		{
			this.time = 0f;
			this.begun = true;
			this.steppedFrame = Time.frameCount;
			if (this.tweens == null)
			{
				return;
			}
			foreach (Transformer transformer in this.tweens)
			{
				if (transformer != null && transformer.enabled)
				{
					transformer.OnTweenBegin(this);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Apply(float progress)
		{
			if (this.tweens == null)
			{
				return;
			}
			foreach (Transformer transformer in this.tweens)
			{
				if (transformer != null && transformer.enabled)
				{
					transformer.Tween(progress);
				}
			}
		}
	}
}
