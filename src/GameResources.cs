/// <summary>
/// Resources the game keeps for its whole run: the placement of each 2D sound, by audio id.
/// </summary>
public class GameResources
{
	public const int kAudioIdCapacity = 4096;

	private static GameResources _instance;

	public AudioLoc[] _2DAudioLocs = new AudioLoc[GameResources.kAudioIdCapacity];

	public static GameResources Instance
	{
		get
		{
			if (GameResources._instance == null)
			{
				GameResources._instance = new GameResources();
			}
			return GameResources._instance;
		}
	}
}
