/*
 * Derives minutes per disk from the gamma count in factory stat pool 49. While that exceeds
 * targetMinutes it shows a countdown; once it does not, the timer hides and the first ignore check
 * passes.
 */
using System;

public class GD_GroupGasGiantMining : GD_Group
{
    public int targetMinutes;
    public int targetMinutes2;

    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Gas giant mining";

        return true;
    }

    public override void OnFree()
    {
    }

    public override bool OnPatchDetermine()
    {
        return true;
    }

    public override void OnGameTick(long gameTick)
    {
        var gammaCount = gameData.statistics.production.factoryStatPool[49].gammaCount;
        var minutesPerDisk = 60.0 / (gammaCount / 2.0);
        var estimatedTime = gameData.gameTime;
        if (minutesPerDisk <= targetMinutes)
        {
            detail = estimatedTime + "\n" + gammaCount + "\n" + minutesPerDisk;
            IsShowTimer = false;
            return;
        }

        var remainingDeuterium = estimatedTime.tick / 60.0 / 60.0 / 50.0 * gammaCount / 2.0;

        IsShowTimer = true;
        // Math.Max keeps the divisor at 0.1 or more. Example: tick 180000, gammaCount 20 and
        // target 5 give 6 minutes per disk and a remaining value of 10, so countdownEnd = 10 / 1 *
        // 5 * 180000 + 180000 = 9180000.
        countdownEnd = remainingDeuterium / Math.Max((minutesPerDisk - targetMinutes), 0.1) * targetMinutes * 60 * 60 *
                       50.0 + estimatedTime.tick;
    }

    public override bool OnDetermineIgnore1()
    {
        return IsShowTimer == false;
    }

    public override bool OnDetermineIgnore2()
    {
        return true;
    }
}
