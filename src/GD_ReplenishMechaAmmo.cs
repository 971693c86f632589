/// <summary>
/// Goal determinator whose OnInit returns true; its tick and Determine overrides have no body.
/// </summary>
public class GD_ReplenishMechaAmmo : GoalDeterminator
{
    public override bool OnInit()
    {
        return true;
    }

    public override void OnGameTick(long gameTick)
    {
    }

    public override void Determine()
    {
    }
}
