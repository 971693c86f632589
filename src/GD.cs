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
}
