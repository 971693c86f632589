/// <summary>
/// Replaces the base Determine with a shield check: once the shell reaches its max radius and every
/// planet's shield is full, it calls OnComplete; otherwise it shows a countdown to energyMax. Its
/// patch check always fails.
/// </summary>
public class GD_GroupPlanetaryShield : GD_Group
{
    public long energyMax;


    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        return true;
    }

    public override bool OnPatchDetermine()
    {
        return false;
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
        isDetermined = false;
        // Without star data the group stays undetermined and the timer is left unchanged.
        if (GD.Mgr.starData == null)
            return;

        if (GD.Mgr.isAllcomplete)
        {
            IsShowTimer = false;
            isDetermined = false;
            return;
        }

        if (starData.shellCurrentRadius >= starData.shellMaxRadius)
        {
            var isComplete = true;
            for (var planetIndex = 0; planetIndex < starData.planetCount; planetIndex++)
            {
                var shield = gameHistoryData.energyShields[planetIndex];
                // A planet blocks completion if its shield has no capacity, has lost none, or
                // holds less than its max.
                if (shield.capacityMax == 0 || shield.capacityLost == 0 ||
                    shield.capacityMax > shield.capacityTotal)
                {
                    isComplete = false;
                    break;
                }
            }

            if (isComplete)
            {
                IsShowTimer = false;
                isDetermined = false;
                OnComplete();
                return;
            }
        }

        isDetermined = true;
        IsShowTimer = true;
        // Adds the ticks GD.Mgr estimates for solar sail life to reach energyMax to the current
        // tick.
        countdownEnd = GD.Mgr.GetArriveEnergyTick(gameData.history.solarSailLife, energyMax) + gameData.gameTick;
    }
}
