/// <summary>
/// Goal proto ids in ascending order from 1000 to 4401. Most values sit on multiples of 100 or 50,
/// and a few ids lie just above one of those values, such as 1101 to 1104 above 1100, 1651 above
/// 1650 and 4401 above 4400. The names UNLOCK_ElECTOMAGNETISM, DYSON_SPHEREP_ROGRAM_GROUP and
/// DYSON_SPHEREP_ROGRAM must be referenced exactly as spelled.
/// </summary>
public static class GoalProtoId
{
	public const int BASIC_OPERATION = 1000;

	public const int COLLECT_OPERATION = 1100;

	public const int COLLECT_VEGETATION = 1101;

	public const int GATHER_IRON_ORES = 1102;

	public const int GATHER_COPPER_ORES = 1103;

	public const int MECHA_FUEL_USED = 1104;

	public const int ELECTROMAGNETISM = 1200;

	public const int OPEN_ASSEMBLER = 1202;

	public const int UNLOCK_ElECTOMAGNETISM = 1204;

	public const int AUTOMATION = 1300;

	public const int ELECTROMAGNETIC_MATRIX = 1400;

	public const int WEAPON = 1600;

	public const int UPGRADE = 1650;

	public const int OPEN_TECH_TREE_UPGRADE_PANEL = 1651;

	public const int LAB_EFFICIENCY = 1680;

	public const int RESEARCH_MODE = 1681;

	public const int OIL_PROCESSING = 1700;

	public const int BASE = 1900;

	public const int STONE_SILICON_REFINING = 2000;

	public const int ENERGY_MATRIX = 2100;

	public const int REFINING_GRAPHITE = 2102;

	public const int BLUEPRINT = 2140;

	public const int ALIEN_PLANET_FACTORY = 2200;

	public const int PROLIFERATOR = 2400;

	public const int PLANETARY_LOGISTICS = 2600;

	public const int STRUCTURE_MATRIX = 2700;

	public const int DESTROY_GROUND_BASE = 2720;

	public const int PLANETARY_SHIELD = 2730;

	public const int INTERSTELLAR_LOGISTICS = 2800;

	public const int DYSON_SWARM = 2900;

	public const int USING_RAYRECEIVER = 2904;

	public const int DEUTERIUM_FRACTIONATION = 2950;

	public const int GAS_GIANTS = 3000;

	public const int MECHA_CRUISE = 3100;

	public const int WARPERS = 3103;

	public const int RARE_VEIN = 3200;

	public const int INFORMATION_MATRIX = 3300;

	public const int DYSON_SPHERE = 3400;

	public const int UNIVERSE_EXPLORATION = 3500;

	public const int SOLAR_SAIL_LIFE = 3600;

	public const int GRAVITY_MATRIX = 3700;

	public const int IONOSPHERE_UTILIZATION = 3800;

	public const int DYSON_SHELL = 3900;

	public const int DYSON_SPHERE_STRESS_SYSTEM_LV1 = 3904;

	public const int ARTIFICIAL_START = 4000;

	public const int GIANT_DYSON_SPHERE = 4100;

	public const int UNIVERSE_MATRIX = 4200;

	public const int DESTROY_SPACE_HIVE = 4220;

	public const int GIANT_FACTORY = 4300;

	public const int DYSON_SPHEREP_ROGRAM_GROUP = 4400;

	public const int DYSON_SPHEREP_ROGRAM = 4401;
}
