/// <summary>
/// Extends AchievementDeterminator with a public ManualUnlock method whose body performs no action.
/// </summary>
public class ACH_ManualUnlock : AchievementDeterminator
{
    public void ManualUnlock()
    {
    }
}
