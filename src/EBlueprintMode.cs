/// <summary>
/// Blueprint mode, where None is 0 and Copy and Paste follow.
/// </summary>
public enum EBlueprintMode
{
	None,
	Copy,
	Paste
}
