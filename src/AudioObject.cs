/*
 * Pairs a Unity AudioSource with an integer id and a live flag; it has no behavior.
 */
using UnityEngine;

public class AudioObject
{
    public int id;

    public bool live;

    public AudioSource ausrc;
}
