/// <summary>
/// Both ignore checks go through GammaWarmupCheck, each with its own divisor.
/// </summary>
public class GD_GroupPlanetaryIonosphereUtilization : GD_Group
{
    public int warmupCount;
    public int warmupCount2;


    public override bool OnInit()
    {
        if (!InitValues())
        {
            return false;
        }

        Name = "Gamma";

        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long time)
    {
    }

    public override bool OnDetermineIgnore1()
    {
        return GammaWarmupCheck(warmupCount);
    }

    public override bool OnDetermineIgnore2()
    {
        return GammaWarmupCheck(warmupCount2);
    }

    public bool GammaWarmupCheck(int _warmupCount)
    {
        // A zero divisor returns false before the modulo, which would otherwise throw
        // DivideByZeroException.
        if (_warmupCount == 0)
        {
            return false;
        }

        var remainder = gammaData.warmupCount % _warmupCount;
        // Ignored unless the gamma producer is operating with a warmup count that is not a
        // multiple of the divisor. Example with divisor 5: a count of 10 ignores the group and a
        // count of 12 keeps it active.
        return !(gammaData.productionState == EGammaProductionState.Operating &&
                 remainder != 0);
    }
}
