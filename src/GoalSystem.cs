using System.Collections.Generic;

public class GoalSystem
{
	public GameData gameData;

	public GoalLogic goalLogic;

	// The group determinators, by goal id.
	public Dictionary<int, GD_Group> determinators = new Dictionary<int, GD_Group>();

	// How many goals the star patch has set aside.
	public int patchIgnoreCount;

	public void OnStarPatchDetermined()
	{
		this.patchIgnoreCount++;
	}

	// Every tech the history knows is unlocked.
	public bool researchComplete
	{
		get
		{
			foreach (TechState state in this.gameData.history.techStates.Values)
			{
				if (!state.unlocked)
				{
					return false;
				}
			}
			return true;
		}
	}

	// The star the goals watch: the one the player is at.
	public StarData starData => GameMain.localStar;

	// The planets (and stars) whose goals the star patch is to look at again.
	public Dictionary<int, int> patchUpdateDict = new Dictionary<int, int>();

	// The planet the goals look at: the one the player is on.
	public GoalSystem.TargetPlanet targetPlanetData = new GoalSystem.TargetPlanet();

	public class TargetPlanet
	{
		// The index of its factory among the game's factories (0 when it has none).
		public ushort factoryLocalPlanetId => (ushort)((GameMain.localPlanet != null && GameMain.localPlanet.factory != null) ? GameMain.localPlanet.factory.index : 0);
	}

	// The goal whose vein products the covered-vein goals look for (nothing in the game sets it).
	public int foundationPoolId;

	// The products of each planet's veins, by planet id.
	public Dictionary<int, int[]> planetVeinProducts = new Dictionary<int, int[]>();
}
