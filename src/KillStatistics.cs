public class KillStatistics
{
    public GameData gameData;
    public AstroKillStat[] starKillStatPool;
    public AstroKillStat[] factoryKillStatPool;
    public AstroKillStat mechaKillStat;
    public int[] favoriteIds;
    public const int STAT_LEVEL_COUNT = 6;
    public const int LEVEL_LENGTH = 600;
    public const int GROUP_LENGTH = 3600;
    public const int TOTAL_LEVEL = 7;
    public const int LEVEL0_TICK = 1;
    public const int LEVEL1_TICK = 6;
    public const int LEVEL2_TICK = 60;
    public const int LEVEL3_TICK = 360;
    public const int LEVEL4_TICK = 3600;
    public const int LEVEL5_TICK = 36000;
}
