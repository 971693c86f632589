/*
 * Describes one sound sample: instrument flag, keys and pitch range, volume, length and fade
 * durations.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class MIDIProto : Proto
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public MIDIProto()
	{
	}

	public bool Instrument;

	public int StandardKey;

	public int[] PitchRange;

	public int[] Key;

	/// <summary>
	/// Key ranges are float pairs, unlike the int key arrays.
	/// </summary>
	public Vector2[] KeyRange;

	public int Volume;

	public float Length;

	public float FadeInDuration;

	public float FadeOutDuration;
}
