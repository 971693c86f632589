using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds audio clips by name or by the hash of their name (Animator.StringToHash), loading a named
/// clip from the resources under Audio/ on first use, and picks among the clips of a sound so that
/// the same clip does not play twice in a row.
/// </summary>
public static class AudioUtils
{
	private static Dictionary<int, AudioClip> clips = new Dictionary<int, AudioClip>();

	private static Dictionary<int, int> lastChoices = new Dictionary<int, int>();

	// A sound whose clip was never loaded by its name plays a blank clip (missing art is a blank placeholder).
	public static AudioClip GetAudioClip(int id)
	{
		AudioClip clip;
		return AudioUtils.clips.TryGetValue(id, out clip) ? clip : Resources.Load<AudioClip>("Audio/blank");
	}

	public static AudioClip GetAudioClip(string name)
	{
		int id = Animator.StringToHash(name);
		AudioClip clip;
		if (!AudioUtils.clips.TryGetValue(id, out clip))
		{
			clip = Resources.Load<AudioClip>("Audio/" + name);
			if (clip != null)
			{
				AudioUtils.clips[id] = clip;
			}
		}
		return clip;
	}

	/// <summary>
	/// The clip index for the next play of the sound: the first and the second clip take turns.
	/// </summary>
	public static int ChooseAntiOverlap(int id)
	{
		int last;
		int next = (AudioUtils.lastChoices.TryGetValue(id, out last) && last == 0) ? 1 : 0;
		AudioUtils.lastChoices[id] = next;
		return next;
	}
}
