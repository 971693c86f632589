/*
 * A Unity component holding a PlanetData reference and an int frameAudioCount.
 */
using UnityEngine;

public class FactoryAudio : MonoBehaviour
{
	public PlanetData planet;

	public int frameAudioCount;
}
