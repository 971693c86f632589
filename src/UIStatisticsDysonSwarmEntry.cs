/// <summary>
/// A statistics entry that declares no members beyond its ManualBehaviour base.
/// </summary>
public class UIStatisticsDysonSwarmEntry : ManualBehaviour
{
}
