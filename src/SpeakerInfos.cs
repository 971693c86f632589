/*
 * What the debug monitor shows of the speaker it watches: the speaker's id, the entity it sits on
 * and the sound it is set to play.
 */
using System;

[Serializable]
public struct SpeakerInfos
{
	public int id;

	public int entityId;

	public int tone;

	public int volume;

	public int pitch;

	public float length;

	public bool playing;
}
