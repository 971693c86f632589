/// <summary>
/// Adds nothing to ManualBehaviour, since it declares no members of its own.
/// </summary>
public class UIComponentWindow : ManualBehaviour
{
}
