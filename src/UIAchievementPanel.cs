/// <summary>
/// A ManualBehaviour subclass that declares no members of its own.
/// </summary>
public class UIAchievementPanel : ManualBehaviour
{
}
