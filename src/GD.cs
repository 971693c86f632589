// The manager the goal groups ask about the game's techs.
public class GD
{
	public static readonly GD Mgr = new GD();

	public GD.TechRef Tech = new GD.TechRef();

	// The techs of the game running: its history, null while no game runs.
	public class TechRef
	{
		public GameHistoryData I => GameMain.history;
	}

	// Every tech that the group's goal names in its parameters is unlocked.
	public bool IsAllTech(GD_Group group)
	{
		foreach (long techId in group.goalData.parameters)
		{
			if (!this.Tech.I.TechUnlocked((int)techId))
			{
				return false;
			}
		}
		return true;
	}

	// The star the player is at, null away from one.
	public StarData starData => GameMain.localStar;

	// Every goal of the running game is complete.
	public bool isAllcomplete
	{
		get
		{
			foreach (GoalDeterminator determinator in GameMain.data.gameLogic.goalLogic.determinators.Values)
			{
				if (determinator.goalData.curStage != EGoalStage.Complete)
				{
					return false;
				}
			}
			return true;
		}
	}

	// The ticks until the local star's Dyson sphere has made the energy asked for, at most the sails' life
	// (seconds, 60 ticks each).
	public long GetArriveEnergyTick(float solarSailLife, long energyMax)
	{
		long lifeTicks = (long)(solarSailLife * 60f);
		DysonSphere sphere = GameMain.data.dysonSpheres[this.starData.index];
		if (sphere == null || sphere.energyGenCurrentTick <= 0L)
		{
			return lifeTicks;
		}
		return System.Math.Min(lifeTicks, energyMax / sphere.energyGenCurrentTick);
	}
}
