/// <summary>
/// Six property realize modes, with Default as the zero value.
/// </summary>
public enum EPropertyRealizeMode
{
	Default,
	Various6006,
	DFMatrix,
	EnergyFragment,
	VariousDF,
	VirtualParticle
}
