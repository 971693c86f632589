/// <summary>
/// Empty subclass of CosmicMessageLogic that inherits its messageData field and DBLPI constant
/// unchanged.
/// </summary>
public class CM_DaedalusLogic : CosmicMessageLogic
{
}
