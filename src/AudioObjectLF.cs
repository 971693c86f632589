/*
 * Same shape as AudioObject: an id, a live flag and an AudioSource, with no behavior.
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
