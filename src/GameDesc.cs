/*
 * The settings a galaxy and a game are made from: the galaxy algorithm, the seed and the star count,
 * and the game mode flags that the running game reads through GameMain.data.gameDesc.
 */
using System.IO;
using System.Runtime.CompilerServices;

public class GameDesc
{
	public int galaxyAlgo;

	public int galaxySeed;

	public int starCount;

	public float resourceMultiplier = 1f;

	public bool isSandboxMode;

	// The simulation speed as a multiple of the normal, and whether the game is played by several players.
	public double simSpeedMultiple = 1.0;

	public bool isMultiPlayer;

	/// <summary>
	/// The planet themes chosen for the galaxy, kept with the description; null when none were chosen.
	/// </summary>
	public int[] savedThemeIds;

	/// <summary>
	/// The goal level (an EGoalLevel value) the game is played for.
	/// </summary>
	public int goalLevel;

	/// <summary>
	/// What a game of this goal level adds to the save at its start: the lumen stones it begins with.
	/// </summary>
	public int goalAdditional;

	private static GameDesc[] _presetGameDescs;

	/// <summary>
	/// One description for each goal level from EGoalLevel.Off on, at index goalLevel - 1: the
	/// default galaxy settings played for that goal.
	/// </summary>
	public static GameDesc[] presetGameDescs
	{
		get
		{
			if (GameDesc._presetGameDescs == null)
			{
				EGoalLevel[] levels = new EGoalLevel[] { EGoalLevel.Off, EGoalLevel.Key, EGoalLevel.Full };
				GameDesc._presetGameDescs = new GameDesc[levels.Length];
				for (int i = 0; i < levels.Length; i++)
				{
					GameDesc gameDesc = new GameDesc();
					gameDesc.goalLevel = (int)levels[i];
					GameDesc._presetGameDescs[i] = gameDesc;
				}
			}
			return GameDesc._presetGameDescs;
		}
	}

	/// <summary>
	/// The galaxy seed as the player types it: eight digits.
	/// </summary>
	public string clusterSeedInput
	{
		get
		{
			return this.galaxySeed.ToString("D8");
		}
	}

	/// <summary>
	/// A galaxy seed (eight digits at most) drawn from the entropy given.
	/// </summary>
	public static int GetSeedByRandomEntropy(long entropy)
	{
		System.Random random = new System.Random((int)(entropy & 0x7FFFFFFF));
		return random.Next(100000000);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetForNewGame(int _galaxyAlgo, int _galaxySeed, int _starCount, float _resourceMultiplier)
	{
		this.galaxyAlgo = _galaxyAlgo;
		this.galaxySeed = _galaxySeed;
		this.starCount = _starCount;
		this.resourceMultiplier = _resourceMultiplier;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.galaxyAlgo);
		w.Write(this.galaxySeed);
		w.Write(this.starCount);
		w.Write(this.resourceMultiplier);
		w.Write(this.isSandboxMode);
		w.Write(this.goalLevel);
		w.Write(this.goalAdditional);
		w.Write((this.savedThemeIds != null) ? this.savedThemeIds.Length : -1);
		for (int i = 0; this.savedThemeIds != null && i < this.savedThemeIds.Length; i++)
		{
			w.Write(this.savedThemeIds[i]);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.galaxyAlgo = r.ReadInt32();
		this.galaxySeed = r.ReadInt32();
		this.starCount = r.ReadInt32();
		this.resourceMultiplier = r.ReadSingle();
		this.isSandboxMode = r.ReadBoolean();
		this.goalLevel = r.ReadInt32();
		this.goalAdditional = r.ReadInt32();
		int count = r.ReadInt32();
		this.savedThemeIds = (count >= 0) ? new int[count] : null;
		for (int i = 0; i < count; i++)
		{
			this.savedThemeIds[i] = r.ReadInt32();
		}
	}

    // The game is an influence mission.
    public bool isInfluenceMission;

    // Whether the dark fog fights in the game, and how hard; a new game's history takes them.
    public CombatSettings combatSettings = new CombatSettings();
	// The scale of the galaxy (universe units per light year of a star's position), and the settings of a game
	// shared over the network.
	public double galacticScale = 1.0;

	public ClusterGameConfig clusterGameConfig = new ClusterGameConfig();
}
