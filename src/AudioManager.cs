using UnityEngine;

// Sounds that play once, heard alike everywhere.
public static class AudioManager
{
	// The clip at the resource path plays once at the volume, on a source of its own.
	public static void OneShot2D(string path, float volume)
	{
		AudioSource source = new GameObject("OneShot2D", typeof(AudioSource)).GetComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>(path);
		source.volume = volume;
		source.spatialBlend = 0f;
		source.Play();
	}
}
