/// <summary>
/// Space guide kinds, with Default at 0 and DFCommunicator at 8.
/// </summary>
public enum ESpaceGuideType
{
	Default,
	Star,
	Planet,
	Ship,
	Rocket,
	CosmicMessage,
	DFHive,
	DFCarrier,
	DFCommunicator
}
