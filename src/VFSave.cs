// The saved cutscene state the scenes read: the index of the space sector's hive they play at.
public static class VFSave
{
	public static int hiveIndex;
}
