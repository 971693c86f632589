/// <summary>
/// Names the replace states of a build tool; None is the only member.
/// </summary>
public enum BuildToolReplaceStates
{
	None
}
