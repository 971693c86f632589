/*
 * Holds one positional sound's clip fields, playback settings, position and inner and outer
 * radius, with idType encoding the owner's id and kind by its sign. GetVolume maps a listener
 * distance to a gain from 0 to 1. The gain is 1 inside radius0 and 0 at or beyond radius1. In
 * between it ramps down linearly, raised to the power falloff when falloff is nonzero.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct AudioData
{
	public static AudioClip[] audioClipById;

	public short clip0;

	public short clip1;

	public short clip2;

	public short volume;

	public short pitch;

	public short doppler;

	public short radius0;

	public short radius1;

	public float falloff;

	public Vector3 pos;

	public int idType;

	public int speakerId0;

	public int speakerId1;

	public int speakerRepeatTimes;

	public const int dataLen = 36;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void LoadStatic()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetVolume(float dist)
	{
		if (dist >= (float)this.radius1)
		{
			return 0f;
		}
		if (dist <= (float)this.radius0)
		{
			return 1f;
		}
		// Example: radius0 10, radius1 30 and dist 20 give 1 − 10/20 = 0.5, and with falloff 2 the
		// result is 0.25.
		if (this.falloff == 0f)
		{
			return 1f - (dist - (float)this.radius0) / ((float)this.radius1 - (float)this.radius0);
		}
		return Mathf.Pow(1f - (dist - (float)this.radius0) / ((float)this.radius1 - (float)this.radius0), this.falloff);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		this.clip0 = 0;
		this.clip1 = 0;
		this.clip2 = 0;
		this.volume = 0;
		this.pitch = 0;
		this.doppler = 0;
		this.radius0 = 0;
		this.radius1 = 0;
		this.falloff = 0f;
		this.pos = default(Vector3);
		this.speakerId0 = 0;
		this.speakerId1 = 0;
		this.speakerRepeatTimes = 0;
	}

	public int objId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// A negative idType marks a Prebuild and a non-negative one an Entity; objId is the
			// magnitude, so -7 gives id 7 of type Prebuild.
			return (this.idType >= 0) ? this.idType : (-this.idType);
		}
	}

	public EObjectType objType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (this.idType < 0) ? EObjectType.Prebuild : EObjectType.Entity;
		}
	}

	public int logic
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			int result;
			if (this.objType == EObjectType.Entity)
			{
				result = 4;
			}
			else
			{
				result = 3;
			}
			return result;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BindToObject(int _objId, EObjectType _objType, Vector3 _pos, PrefabDesc _pdesc)
	{
	}
}
