using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// The audio setup of the game: the mixer group sounds play through, and the multiplier every
/// volume of the options is scaled by.
/// </summary>
public class AudioSetting : MonoBehaviour
{
	public static AudioSetting instance;

	public static float globalMultiplier = 1f;

	public AudioMixerGroup defaultMixerGroup;

	public void Awake()
	{
		AudioSetting.instance = this;
	}

	public void OnDestroy()
	{
		if (AudioSetting.instance == this)
		{
			AudioSetting.instance = null;
		}
	}
}
