public class GoalData
{
	public int protoId;

	// The name of the goal's determinator class.
	public string className;

	public string name;

	// The text the star patch left with the goal (a tech id for some groups).
	public string patch = string.Empty;

	// How far the goal has come, from 0 to 1.
	public double progress;

	public EGoalStage curStage = EGoalStage.None;

	// The goal level the goal is played at; from level 2 on the determinator reads parameters2.
	public int curLevel;

	public long[] parameters = new long[0];

	public long[] parameters2 = new long[0];

	// The ids of the goal's child goals and of its parent (empty for a top goal).
	public int[] children = new int[0];

	public int[] parent = new int[0];

	// Whether the star patch or the load sets the goal aside.
	public bool patchIgnore;

	public bool onloadIgnore;

	// A value a determinator keeps with the goal, and whether it follows the stars.
	public object customData;

	public bool customSyncStars;

	// Whether the goal's chapter stays unfinished until the goal itself is.
	public bool isLockChapterFinish;

	// The goal's proto, for the goals of the goal set.
	public GoalData.TrunkData goalTrunkData;

	public class TrunkData
	{
		public GoalProto proto;
	}

	// The goal logic that holds the goal, and whether the player set the goal aside.
	public GoalLogic goalLogicSystem;

	public bool isManualIgnore;

	public bool isIgnored
	{
		get
		{
			return this.curStage == EGoalStage.Ignored;
		}
	}

	public bool isCompleted
	{
		get
		{
			return this.curStage == EGoalStage.Complete;
		}
	}

	// The planet the goal is about.
	public int planetId;

	// Whether the goal follows the planet the player is on.
	public bool customSyncPlanet;
}
