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
}
