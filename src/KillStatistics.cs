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

    // The kills registered since the last tick go into the counts (by model), and the register starts again.
    public void GameTick(long time)
    {
        if (this.mechaKillStat == null)
        {
            this.mechaKillStat = new AstroKillStat();
            this.mechaKillStat.Init();
        }
        this.mechaKillStat.AfterTick();
        this.mechaKillStat.ClearRegister();
    }

    // One enemy of the model killed (the space sector's kills count for the mecha); the register holds the first
    // 20 models only.
    public void RegisterMechaKill(int modelIndex)
    {
        if (modelIndex < this.mechaKillStat.killRegister.Length)
        {
            this.mechaKillStat.killRegister[modelIndex]++;
        }
    }
}
