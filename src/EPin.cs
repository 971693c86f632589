/// <summary>
/// Pin states, where Auto is 0, Show is 1 and Hide is 2.
/// </summary>
public enum EPin
{
	Auto,
	Show,
	Hide
}
