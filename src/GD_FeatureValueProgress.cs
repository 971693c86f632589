/// <summary>
/// Goal determinator carrying a check interval, a feature key, and current and maximum values;
/// OnInit returns true, and Determine assigns nothing to _determineState.
/// </summary>
public class GD_FeatureValueProgress : GoalDeterminator
{
    public long checkInterval;

    public int featureKey;

    public int valueMax;

    public int valueCur;

    public override bool OnInit()
    {
        return true;
    }

    public override void OnFree()
    {
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
    }
}
