// The saved cutscene state the scenes read: the index of the space sector's hive they play at.
public static class VFSave
{
	public static int hiveIndex;

	// The craft count the scenes pace their crafts by, and the lancers they were given.
	public static int maxCraft;

	public static System.Collections.Generic.List<int> VFLancers = new System.Collections.Generic.List<int>();

	// The enemy id of the fortress the scenes fly.
	public static int fortressEnemyId;
}
