using System;

/// <summary>
/// The switches of the game's audio: 3D sound sources, the 3D mode of serial sounds, and the sounds
/// of skills.
/// </summary>
[Serializable]
public class CommonAudioSchema
{
	public bool enable3DAudio = true;

	public bool enableSerialAudio3DMode;

	public bool enableSkillSFX = true;
}
