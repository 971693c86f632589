/*
 * Speaker or instrument state on a factory entity. The setters store raw values, with ints cast to
 * byte. Play starts timed playback with the fade level at volume / 100. InternalUpdate, which
 * GameTick calls only on the local planet, advances time, loops or stops, moves the fade and
 * clamps the falloff radii. PlayOneShot plays one note through VFAudio by MIDIId and keeps its
 * handle so later updates can keep it on the entity.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public struct SpeakerComponent
{
	public const byte kPitchMin = 1;

	public const byte kPitchMax = 109;

	/// <summary>
	/// InternalUpdate caps falloffRadius1 at this value.
	/// </summary>
	public const float kMaxFalloffEnd = 400f;

	public int id;

	public int entityId;

	public byte tone;

	public byte volume;

	public byte pitch;

	public bool playing;

	public int audioId;

	public int oneShotAudioId;

	public float time;

	public float length;

	public float speed;

	public bool isInstrument;

	public bool repeat;

	public int repeatTimes;

	public float volumeFade;

	public float fadeTarget;

	public float fadeInDuration;

	public float fadeOutDuration;

	public float falloffRadius0;

	public float falloffRadius1;

	public float powerRatio;

	// The traffic of the factory the speaker stands in.
	public CargoTraffic traffic;

	public short MIDIId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Table index: tone × 10 plus (pitch - 36) / 13, using integer division. Example: tone
			// 2, pitch 62 → 20 + 2 = 22.
			return PlanetFactory.instrument2MIDITable[tone * 10 + (pitch - 36) / 13];
		}
	}

	public float normalizedTime
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Progress from 0 to 1 while time stays within length. With length 0, the float
			// division gives NaN or infinity.
			return time / length;
		}
	}

	public float protoLength
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return length / speed;
		}
	}

	public bool active
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Any nonzero tone counts as active.
			return tone > 0;
		}
	}

	/// <summary>
	/// Speed, fades, falloff radii and power ratio reset to nonzero defaults rather than 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		id = 0;
		entityId = 0;
		tone = 0;
		volume = 0;
		pitch = 0;
		playing = false;
		audioId = 0;
		oneShotAudioId = 0;
		time = 0f;
		length = 0f;
		speed = 1f;
		isInstrument = false;
		repeat = false;
		repeatTimes = 0;
		volumeFade = 1f;
		fadeTarget = 1f;
		fadeInDuration = 5f;
		fadeOutDuration = 10f;
		falloffRadius0 = 15f;
		falloffRadius1 = 200f;
		powerRatio = 1f;
	}

	/// <summary>
	/// Only settings are written. Playing, time, audio ids, repeat count and fade levels are not,
	/// and Import leaves them as they were.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(id);
		w.Write(entityId);
		w.Write(tone);
		w.Write(volume);
		w.Write(pitch);
		w.Write(isInstrument);
		w.Write(repeat);
		w.Write(length);
		w.Write(speed);
		w.Write(falloffRadius0);
		w.Write(falloffRadius1);
		w.Write(powerRatio);
		w.Write(fadeInDuration);
		w.Write(fadeOutDuration);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		id = r.ReadInt32();
		entityId = r.ReadInt32();
		tone = r.ReadByte();
		volume = r.ReadByte();
		pitch = r.ReadByte();
		isInstrument = r.ReadBoolean();
		repeat = r.ReadBoolean();
		length = r.ReadSingle();
		speed = r.ReadSingle();
		falloffRadius0 = r.ReadSingle();
		falloffRadius1 = r.ReadSingle();
		powerRatio = r.ReadSingle();
		fadeInDuration = r.ReadSingle();
		fadeOutDuration = r.ReadSingle();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetTone(int _tone)
	{
		// The cast keeps only the low 8 bits, so 300 becomes 44.
		tone = (byte)_tone;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetVolume(int _volume)
	{
		volume = (byte)_volume;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPitch(int _pitch)
	{
		pitch = (byte)_pitch;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLength(float _length)
	{
		length = _length;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetRepeat(bool _repeat)
	{
		repeat = _repeat;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFadeDuration(float _fadeInDuration, float _fadeOutDuration)
	{
		fadeInDuration = _fadeInDuration;
		fadeOutDuration = _fadeOutDuration;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFalloffRadius(float _start, float _end)
	{
		falloffRadius0 = _start;
		falloffRadius1 = _end;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPowerRatio(float _ratio)
	{
		powerRatio = _ratio;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Play(ESpeakerPlaybackOrigin origin = ESpeakerPlaybackOrigin.Begin, float offset = 0f)
	{
		playing = true;
		repeatTimes = 0;
		// The fade starts at volume as a fraction, for example 80 → 0.8. Its target is the same
		// value, so nothing fades at the start.
		volumeFade = (float)(int)volume * 0.01f;
		fadeTarget = volumeFade;
		// The origin decides where time restarts, and every case clamps the result into 0..length.
		// Example: Normalized with length 4 and offset 0.25 → time 1.
		if (origin == ESpeakerPlaybackOrigin.Current)
		{
			time = Mathf.Clamp(time + offset, 0f, length);
		}
		else if (origin == ESpeakerPlaybackOrigin.Normalized)
		{
			time = Mathf.Clamp(length * offset, 0f, length);
		}
		else if (origin == ESpeakerPlaybackOrigin.Begin)
		{
			time = Mathf.Clamp(offset, 0f, length);
		}
		else if (origin == ESpeakerPlaybackOrigin.End)
		{
			time = Mathf.Clamp(length - offset, 0f, length);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Stop()
	{
		playing = false;
		repeatTimes = 0;
		time = 0f;
		// Also stops a one-shot that is still tracked.
		if (oneShotAudioId != 0)
		{
			VFAudio.Create(oneShotAudioId).Stop();
			oneShotAudioId = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int PlayOneShot()
	{
		// Any earlier one-shot is stopped first, so only one is ever tracked.
		if (oneShotAudioId != 0)
		{
			VFAudio.Create(oneShotAudioId).Stop();
			oneShotAudioId = 0;
		}
		oneShotAudioId = VFAudio.Create(MIDIId, null, entityId, playOneShot: true).id;
		// In the Free game state the clip plays at once and is not tracked, so 0 is returned.
		// Otherwise its id is returned and kept for InternalUpdate.
		if (UnityGame.gameState == GameState.Free)
		{
			VFAudio.Create(oneShotAudioId).Play();
			oneShotAudioId = 0;
		}
		return oneShotAudioId;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InternalUpdate()
	{
		// Keeps a tracked one-shot placed on its entity. Once the clip starts fading out, it is no
		// longer tracked.
		if (oneShotAudioId != 0)
		{
			VFAudio sfxAt = SFXSystem.instance.GetSfxAt(oneShotAudioId);
			if (sfxAt != null)
			{
				if (sfxAt.isFadeout)
				{
					oneShotAudioId = 0;
				}
				else
				{
					sfxAt.position = SFXUtil.GetEntitySfxPos(entityId);
					sfxAt.direction = SFXUtil.GetEntitySfxDir(entityId);
					sfxAt.transform.parent = SFXUtil.GetEntitySfxRoot(entityId);
				}
			}
		}
		if (playing)
		{
			// Time advances by instantaneousTps × fastLogicFrameTime × speed. At the end, time
			// goes back to 0 when repeating; otherwise playback stops.
			time += (float)((double)(GameMain.instance.instantaneousTps * GameMain.universeSimulator.fastLogicFrameTime) * (double)speed);
			if (time >= length)
			{
				if (repeat)
				{
					repeatTimes++;
					time = 0f;
				}
				else
				{
					Stop();
				}
			}
		}
		float lastFade = volumeFade;
		// The step is that same tick time divided by fadeInDuration when rising, or by
		// fadeOutDuration otherwise. Example: tick time 1 with fadeOutDuration 10 → 0.1 per
		// update.
		volumeFade = Mathf.MoveTowards(volumeFade, fadeTarget, GameMain.instance.instantaneousTps * GameMain.universeSimulator.fastLogicFrameTime / ((fadeTarget > lastFade) ? fadeInDuration : fadeOutDuration));
		// A fade that reaches 0 stops playback.
		if (volumeFade == 0f && playing)
		{
			Stop();
		}
		// Both radii are made positive, the end is capped at 400 and the start is kept no larger
		// than the end. Example: -500 and 450 → 400 and 400.
		falloffRadius1 = Mathf.Abs(falloffRadius1);
		falloffRadius0 = Mathf.Abs(falloffRadius0);
		if (falloffRadius1 > 400f)
		{
			falloffRadius1 = 400f;
		}
		if (falloffRadius0 >= falloffRadius1)
		{
			falloffRadius0 = falloffRadius1;
		}
		if (powerRatio < 0f)
		{
			powerRatio *= -1f;
		}
	}

	// One tick: a speaker of the planet the player is on plays on.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(PlanetData planet, long time)
	{
		if (planet == GameMain.localPlanet)
		{
			InternalUpdate();
		}
	}
}
