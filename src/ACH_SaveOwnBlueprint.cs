/// <summary>
/// Extends AchievementDeterminator with registration hooks and a blueprint-save callback, all with
/// empty bodies.
/// </summary>
public class ACH_SaveOwnBlueprint : AchievementDeterminator
{
    public override void OnRegEvent()
    {
    }

    public override void OnUnregEvent()
    {
    }

    public void OnSaveOwnBlueprint()
    {
    }
}
