/// <summary>
/// Empty CosmicMessageSimulator subclass that inherits radius, messageData and MonoBehaviour
/// members without adding any.
/// </summary>
public class CM_DFCommunicatorSimulator : CosmicMessageSimulator
{
}
