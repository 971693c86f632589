/// <summary>
/// Hatred update operations, where Set is 0 and Add is 1.
/// </summary>
public enum EHatredOperation
{
	Set,
	Add
}
