/// <summary>
/// Component selection, where None is 0 and Lab is 2.
/// </summary>
public enum EComponentSelect
{
	None,
	Assmebler,
	Lab
}
