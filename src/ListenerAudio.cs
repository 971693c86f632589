using UnityEngine;

// A sound the listener can hang on (GameResources.listenerAudios): the sector's audio that holds it and the sound's
// data once found there.
public class ListenerAudio : MonoBehaviour
{
	public SectorAudio sectorAudio;

	public AudioDataLF? audioDataInfo;
}
