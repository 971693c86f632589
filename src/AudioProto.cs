using System;
using UnityEngine;

/// <summary>
/// One sound: the clips it plays (one of them chosen at each play when it has several).
/// </summary>
[Serializable]
public class AudioProto : Proto
{
	public string ClipPath;

	[NonSerialized]
	public AudioClip[] clips;

	public int clipCount
	{
		get
		{
			return (this.clips != null) ? this.clips.Length : 0;
		}
	}

	public AudioClip clip0
	{
		get
		{
			return (this.clips != null && this.clips.Length > 0) ? this.clips[0] : null;
		}
	}
}
