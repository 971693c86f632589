using UnityEngine;

public class UISoundPlayer
{
	// The audio proto id of each sound effect of the UI, by index.
	public int[] sfxAudioIds = new int[0];

	public void PlaySfx(int index)
	{
		if (index < 0 || index >= this.sfxAudioIds.Length || this.sfxAudioIds[index] <= 0)
		{
			return;
		}
		VFAudio.Create(this.sfxAudioIds[index], null, Vector3.zero, true);
	}
}
