/// <summary>
/// A tip panel with no members beyond those of ManualBehaviour.
/// </summary>
public class UIMechaMoveTip : ManualBehaviour
{
}
