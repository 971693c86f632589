/*
 * Nests a serializable struct in DeepProfiler that holds one sound's settings: integer tone,
 * volume and pitch, a float length, repeat and time-elapse flags, and fade-in and fade-out
 * durations.
 */
using System;
using UnityEngine;

public partial class DeepProfiler
{
	[Serializable]
	public struct DebugSpeakerSetting
	{
		public int tone;
		public int volume;
		public int pitch;
		public float length;
		public bool repeat;
		public bool timeElapseForever;
		public float fadeInDuration;
		public float fadeOutDuration;
	}
}
