/*
 * Inspector component naming up to three audio clips by string, with playback settings. The Range
 * attributes only limit inspector sliders, not values set from code.
 */
using UnityEngine;

public class AudioDesc : MonoBehaviour
{
    public string audio0;
    public string audio1;
    public string audio2;
    public int logic;
    public float radius0;
    public float radius1;
    [Range(0f, 3f)]
    public float falloff;
    [Range(0f, 1f)]
    public float volume;
    [Range(0f, 3f)]
    public float pitch;
    [Range(0f, 1f)]
    public float doppler;
}
