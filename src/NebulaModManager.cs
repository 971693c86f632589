// The build preference a layer lends the node search while it runs (null: none).
public static class NebulaModManager
{
	public static object OverridedBattleBaseBuildPreference;
}
