/// <summary>
/// The sound effects playing in the scene, by the id of their audio.
/// </summary>
public class SFXSystem
{
	public static SFXSystem instance = new SFXSystem();

	// The audio playing under the id; null when none does.
	public VFAudio GetSfxAt(int id)
	{
		if (VFAudio.pool == null || id <= 0 || id > VFAudio.pool.Count)
		{
			return null;
		}
		VFAudio audio = VFAudio.Create(id);
		return audio.occupied ? audio : null;
	}
}
