/// <summary>
/// Integer feature ids grouped into numeric ranges. The one-off ids run from 1000100 to 1000115 and
/// the sandbox ids start at 1100000. Starmap show and hide ids come in pairs, where each hide id is
/// its show id plus 500000, for example 1010000 and 1510000. ADVISOR_TIP_USED_START is
/// ADVISOR_TIP_START plus 1000. Enemy kills take 2270000 to 2270003 and player losses take 2280000
/// and 2280001. Names ending in START mark the base of a range rather than a single id, and
/// FEATURES_FOR_CUSTOM_MOD_ID_START, at 100010000, lies far above every other value.
/// </summary>
public static class FeatureID
{
	public const int TECH_STATE = 1000100;

	public const int VEIN_SCAN = 1000101;

	public const int FUEL_PANEL = 1000102;

	public const int SPACE_CAPSULE_RECYCLED = 1000103;

	public const int REPLICATOR_PANEL = 1000104;

	public const int PLANET_VIEW_USED = 1000105;

	public const int STARMAP_MODE_USED = 1000106;

	public const int STATISTICS_PANEL = 1000107;

	public const int FUEL_CHAMBER_USED = 1000108;

	public const int ANY_RECIPE_SET = 1000109;

	public const int LOW_FLIGHT_USED = 1000110;

	public const int SPACE_CAPSULE_REMOVED = 1000111;

	public const int RARE_VEIN_MINED = 1000112;

	public const int MECHA_EDITOR_USED = 1000113;

	public const int HIDE_BRIEF_KEY_TIP = 1000114;

	public const int HIDE_GRID_SPLIT_TIP = 1000115;

	public const int SANDBOX_INFINITE_ENERGY = 1100000;

	public const int SANDBOX_INFINITE_SAND = 1100001;

	public const int SANDBOX_AUTO_DYSON = 1100002;

	public const int STARMAP_SHOW_STAR = 1010000;

	public const int STARMAP_SHOW_PLANET = 1020000;

	public const int STARMAP_SHOW_COSMIC_MESSAGE = 1030000;

	public const int STARMAP_SHOW_HIVE = 1040000;

	public const int STARMAP_HIDE_STAR = 1510000;

	public const int STARMAP_HIDE_PLANET = 1520000;

	public const int STARMAP_HIDE_COSMIC_MESSAGE = 1530000;

	public const int STARMAP_HIDE_HIVE = 1540000;

	public const int ALLOW_BUILD_IN_WATER_ITEMID_START = 1600000;

	public const int ADVISOR_TIP_START = 2000000;

	public const int ADVISOR_TIP_USED_START = 2001000;

	public const int TUTORIAL_TIP_FLIGHTMODE = 2011001;

	public const int TUTORIAL_TIP_LOW_RESEARCH_SPEED = 2011002;

	public const int TUTORIAL_TIP_LOW_SAIL_SPEED = 2011003;

	public const int GOAL_STATE = 2020000;

	public const int MECHA_FUEL_USED_START = 2100000;

	public const int SAND_GOT = 2130001;

	public const int SAND_USED = 2130002;

	public const int SAND_COLLECT_FROM_TRASH = 2130003;

	public const int MECHA_RECIPE_USED_START = 2140000;

	public const int ITEM_MINED_FROM_VEGE_START = 2150000;

	public const int ITEM_MINED_FROM_VEIN_START = 2200000;

	public const int ITEM_MINED_FROM_GAS_START = 2250000;

	public const int SPACE_ENEMY_UNIT_KILLED = 2270000;

	public const int GROUND_ENEMY_UNIT_KILLED = 2270001;

	public const int SPACE_ENEMY_BUILDING_KILLED = 2270002;

	public const int GROUND_ENEMY_BUILDING_KILLED = 2270003;

	public const int PLAYER_BUILDING_LOST = 2280000;

	public const int PLAYER_UNIT_LOST = 2280001;

	public const int TRAVELLED_STAR = 3000000;

	public const int TRAVELLED_PLANET = 3010000;

	public const int FOUNDED_COSMIC_MESSAGE = 3500000;

	public const int ENTER_DASHBOARD_FROM_STAT_WINDOW = 3600000;

	public const int FEATURES_FOR_CUSTOM_MOD_ID_START = 100010000;
}
