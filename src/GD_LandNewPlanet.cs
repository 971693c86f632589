/// <summary>
/// Goal determinator whose OnInit returns the base class result; its OnFree, tick and Determine
/// overrides are empty.
/// </summary>
public class GD_LandNewPlanet : GoalDeterminator
{
    public override bool OnInit()
    {
        return base.OnInit();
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
