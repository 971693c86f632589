// One power consumer of a factory's power system.
public struct PowerConsumerComponent
{
	public int id;

	// Nonzero for a consumer that takes its power from a ray receiver.
	public int gamma;
}
