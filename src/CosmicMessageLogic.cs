/// <summary>
/// Base for the message logic classes, holding a CosmicMessageData reference and DBLPI, which is
/// the value of 2π.
/// </summary>
public class CosmicMessageLogic
{
	public const double DBLPI = 6.283185307179586;

	public CosmicMessageData messageData;
}
