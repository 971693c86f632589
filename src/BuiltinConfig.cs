using UnityEngine;

/// <summary>
/// The built-in settings of the game: text metrics of the UI, the audio switches, and the tech
/// records by ID.
/// </summary>
public class BuiltinConfig : ScriptableObject
{
	/// <summary>
	/// The width, in pixels, of one rune character of the UI font.
	/// </summary>
	public int runeCharSizePixels = 12;

	// The editor's UI is on: building windows take ids that no entity holds.
	public bool enableEditorUI;

	/// <summary>
	/// The size of the UI's secondary font.
	/// </summary>
	public int secondaryFontSize = 14;

	public CommonAudioSchema commonAudioSchema = new CommonAudioSchema();

	/// <summary>
	/// The colours of the build cursor's text, by colour index.
	/// </summary>
	public Color[] buildCursorTextColors;

	public TechProto TechProto(int id)
	{
		return LDB.techs.Select(id);
	}

	// The skill sounds: the most of each mixed audio at once, those that fade out by themselves, and those
	// the player's model carries.
	public AudioMixerLimits mixerMaxAudios = new AudioMixerLimits();

	public AudioProtoList effectFleetingAudios = new AudioProtoList();

	public AudioProtoList playerModelAudios = new AudioProtoList();
}
