/// <summary>
/// A ManualBehaviour panel that declares no members of its own.
/// </summary>
public class UIPropertyWindow : ManualBehaviour
{
}
