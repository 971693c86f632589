/// <summary>
/// Ruin kinds, where None is 0, Hidden is 1 and Normal is 2.
/// </summary>
public enum ERuinType
{
	None,
	Hidden,
	Normal
}
