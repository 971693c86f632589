/// <summary>
/// Declares no members of its own, so it inherits all behavior from CosmicMessageLogic unchanged.
/// </summary>
public class CM_EchoLogic : CosmicMessageLogic
{
}
