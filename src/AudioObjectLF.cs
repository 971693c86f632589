/*
 * Same shape as AudioObject: an id, a live flag and an AudioSource, with no behavior.
 */
using UnityEngine;

public class AudioObjectLF
{
    public int id;

    public bool live;

    public AudioSource ausrc;
}
