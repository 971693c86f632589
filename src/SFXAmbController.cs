/*
 * Holds an ambient audio source, its clip and its volume settings.
 */
using UnityEngine;

public class SFXAmbController : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip starAmbient;
    public float targetVolume;
    public float volume;
    public float volumeMul;
}
