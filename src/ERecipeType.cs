/// <summary>
/// Recipe kinds numbered 0 to 8, with Research jumping to 15.
/// </summary>
public enum ERecipeType
{
	None,
	Smelt,
	Chemical,
	Refine,
	Assemble,
	Particle,
	Exchange,
	PhotonStore,
	Fractionate,
	Research = 15
}
