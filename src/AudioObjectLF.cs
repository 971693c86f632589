/*
 * Like AudioObject: an id, an alive flag and an AudioSource, and the astro's sounds with its place and turn; no behavior.
 */
using UnityEngine;

public class AudioObjectLF
{
    public int id;

    public bool alive;

    public AudioSource ausrc;

    // The astro's sounds and its place and turn as the scene sees it.
    public System.Collections.Generic.List<AudioDataLF> audioGroup;

    public Vector3 rPos;

    public Quaternion rRot;
}
