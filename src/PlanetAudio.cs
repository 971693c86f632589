public class PlanetAudio
{
	private PlanetData _planet;

	public NearAudioLogic nearAudioLogic;

	public AudioContainer[] auChunks;

	public const int kAuBlockPerAxis = 10;

	public const int kAuBlockPerFace = 100;

	public const int kAuBlockCount = 600;

	public const int kSpeakerHash = 600;

	public const int kMaxSpecialHashCount = 1;

	public const int kAuHashLength = 601;

	public float systemVolume;

	public float combatVolume;

	public bool isPlanetAudioDirty;

	public const int kAudioIdMax = 4096;

	public int[] audioCounts;

	// The gain at dist of a sound heard fully within radius0 and not at all from radius1 (between, a linear ramp
	// raised to the power falloff where it is nonzero), as AudioData.GetVolume.
	public static float GetVolume(float dist, float radius0, float radius1, float falloff)
	{
		if (dist >= radius1)
		{
			return 0f;
		}
		if (dist <= radius0)
		{
			return 1f;
		}
		float ramp = 1f - (dist - radius0) / (radius1 - radius0);
		return (falloff == 0f) ? ramp : UnityEngine.Mathf.Pow(ramp, falloff);
	}

	// The id of the planet's sound object.
	public int id;

	// The gain at a distance given in double.
	public static float GetVolume(double dist, float radius0, float radius1, float falloff)
	{
		return PlanetAudio.GetVolume((float)dist, radius0, radius1, falloff);
	}
}
