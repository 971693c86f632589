/// <summary>
/// The ways a station moves its goods: drones, ships and warpers, as the control panel's station rows show them.
/// </summary>
public enum EMethodType
{
	galacticTransport,
	interplaneteTransport,
	interstellarTransport
}
