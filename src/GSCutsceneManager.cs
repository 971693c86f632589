using System.Collections.Generic;
using UnityEngine;

public class GSCutsceneManager
{
	public CutsceneExecutor cutsceneExecutor;

	public Stack<CameraPose> userSendStack = new Stack<CameraPose>();

	// The camera rig the cutscenes move through the universe, and the galaxy material they fade.
	public static CutsceneCameraManager cutsceneCameraManager;

	public static Material starGalaxyMat;

	// The star the universe view is centred on.
	public static StarData uniStar;

	// The star of the game's galaxy with the name; null where the galaxy has none of that name.
	public static StarData GetStarByName(string name)
	{
		GalaxyData galaxy = GameMain.galaxy;
		if (galaxy == null)
		{
			return null;
		}
		for (int i = 0; i < galaxy.starCount; i++)
		{
			if (galaxy.stars[i].name == name)
			{
				return galaxy.stars[i];
			}
		}
		return null;
	}

	// The models the scenes draw each hive's units with, by the hive's index; set by the cutscene's set-up.
	public static HiveSectorModel[] hiveSectorModels = new HiveSectorModel[0];

	// The index (in the sector's hives) of the hive a scene shows, and the fleets the hive showcase sets about
	// it, each by its slot among the scene's lancer offsets.
	public static int hiveAstroIndex;

	public static Dictionary<int, int> hiveShowcasingFleets = new Dictionary<int, int>();

	// The plane of the factory the scenes play over (its normal); nothing sets it.
	public static Vector3 factoryPlane;

	// The enemy proto a scene's fortress stands as: a model with no proto of its own (the value is a guess, an id
	// the enemy set leaves free).
	public static int StarFortressModelDummy = 8117;

	// The station a scene wrecks, set with the scene's objects.
	public static GameObject stationProp;
}
