/// <summary>
/// Planet kinds, with None as 0 and Gas as 5.
/// </summary>
public enum EPlanetType
{
	None,
	Vocano,
	Ocean,
	Desert,
	Ice,
	Gas
}
