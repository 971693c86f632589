/*
 * Holds static per-tick lookup tables for virtual hive and base matter and energy figures, along
 * with fixed divisors and starting amounts. Each ByTicks method is a bounds-checked read of its
 * table.
 */
using System.Runtime.CompilerServices;

public static class EnemyDFConfigs
{
    public const int VirtualHiveMatterDamandTickDivisor = 600;
    public static float[] VirtualHiveMatterDamandByTime;
    public const int VirtualBaseMatterProductionTickDivisor = 20;
    public static int[] VirtualBaseMatterProductionByTime;
    public const int VirtualBaseEnergyConsumptionTickDivisor = 20;
    public static int[] VirtualBaseEnergyConsumptionByTime;
    public const int TinderInitialMatter = 1296000;
    public const int TinderInitialEnergy = 81000000;
    public const int VirtualHiveRemainMatterTickDivisor = 300;
    public static int[] VirtualHiveRemainMatterByTime;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float VirtualHiveMatterDamandByTicks(int ticks)
    {
        // A negative or past-the-end index returns 0 instead of throwing, so for a table of length
        // 10, ticks 10 gives 0. The table must be assigned first, because its Length is read.
        return ticks >= 0 && ticks < VirtualHiveMatterDamandByTime.Length ? VirtualHiveMatterDamandByTime[ticks] : 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int VirtualBaseMatterProductionByTicks(int ticks)
    {
        return ticks >= 0 && ticks < VirtualBaseMatterProductionByTime.Length ? VirtualBaseMatterProductionByTime[ticks] : 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int VirtualBaseEnergyConsumptionByTicks(int ticks)
    {
        return ticks >= 0 && ticks < VirtualBaseEnergyConsumptionByTime.Length ? VirtualBaseEnergyConsumptionByTime[ticks] : 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int VirtualHiveRemainMatterByTicks(int ticks)
    {
        return ticks >= 0 && ticks < VirtualHiveRemainMatterByTime.Length ? VirtualHiveRemainMatterByTime[ticks] : 0;
    }
}
