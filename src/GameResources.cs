/// <summary>
/// Resources the game keeps for its whole run: the placement of each 2D sound, by audio id, and the sounds the
/// listener can hang on.
/// </summary>
public class GameResources
{
	public const int kAudioIdCapacity = 4096;

	private static GameResources _instance;

	public AudioLoc[] _2DAudioLocs = new AudioLoc[GameResources.kAudioIdCapacity];

	// The sounds the listener can hang on, the first listenerAudioCount of them in use.
	public ListenerAudio[] listenerAudios = new ListenerAudio[16];

	public int listenerAudioCount;

	public int ListenerAudioCount
	{
		get
		{
			return this.listenerAudios.Length;
		}
	}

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

	// The audio protos whose prefabs are loaded.
	public System.Collections.Generic.HashSet<int> audioPrefabs = new System.Collections.Generic.HashSet<int>();

	public void AddAudioPrefab(int[] protos)
	{
		this.audioPrefabs.UnionWith(protos);
	}
}
